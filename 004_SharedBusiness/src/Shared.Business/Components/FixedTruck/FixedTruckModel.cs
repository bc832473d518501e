/*
 * Turns one parsed fixed-truck record into a list item with a title, a plate, a phone number, a
 * command that dials that number, and one lowercase string that text search matches against.
 */
using Shared.Connect.Http;
using Shared.Core.Interface;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;

namespace Shared.Business.Components.FixedTruck
{
    public class FixedTruckModel : ITextSearched
    {
        public FixedTruckModel(FixedTruckParser model)
        {
            // The title fills the resource format with the record's commune and district, in that
            // order.
            NameDisplay = string.Format(Strings.FixedTructTitleDisplay, model.Commune, model.District);
            VehiclePlate = model.VehiclePlate;
            Phone = model.Phone;

            CallingCommand = new DelegateCommand(OnCalling, 500);
        }

        public DelegateCommand CallingCommand { get; set; }

        public string NameDisplay { get; set; }
        public string VehiclePlate { get; set; }
        public string Phone { get; set; }

        public string TextSearched
        {
            // Phone and VehiclePlate must be non-null here, because ToLower is called on each of
            // them.
            get { return Phone.ToLower() + " " + VehiclePlate.ToLower() + " " + NameDisplay.ToLower(); }
        }

        private void OnCalling()
        {
            Utils.CallPhone(Phone);
        }
    }
}
