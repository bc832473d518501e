/*
 * Copies a ConfirmRefModel into display properties, replacing a blank name with the phone-number
 * resource string and translating gender through a lookup table.
 */
using Shared.Connect.Controller.Account.Model;
using Shared.Connect.Controller.ReferenceCode;
using Shared.Connect.Controller.BaseRequest;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Business.Storage;
using Shared.Business.Utilities;

namespace Shared.Business.Components.Account
{
    public class ConfirmRefViewModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string PhoneNumber { get; set; }
        public string Gender { get; set; }
        public string ReferenceCode { get; set; }

        public ConfirmRefViewModel(ConfirmRefModel model)
        {
            Id = model.Id;
            PhoneNumber = model.PhoneNumber;
            // A null, empty or whitespace-only name shows the Strings.PhoneNumber resource label
            // instead of an empty name.
            if (string.IsNullOrWhiteSpace(model.Name))
            {
                Name = Strings.PhoneNumber;
            }
            else
            {
                Name = model.Name;
            }
            // Gender is not copied as is; its value comes from the MapGenderEnum lookup.
            Gender = UiUtils.MapGenderEnum.TryGet(model.Gender);
            ReferenceCode = model.ReferenceCode;
        }
    }
}
