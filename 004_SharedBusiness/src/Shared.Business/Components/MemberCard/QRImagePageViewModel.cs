/*
 * Holds the QR code settings that a QrImagePage binds to, exposed through Property. UpdateParam
 * replaces them whole through the Property setter, which stores the value through the base
 * SetProperty.
 */
using Shared.Core.MVVM;

namespace Shared.Business.Components.MemberCard
{
    public class QrImagePageViewModel : ViewModel
    {
        private MbQrCodeProperty _property;

        public MbQrCodeProperty Property
        {
            get
            {
                return _property;
            }

            set
            {
                SetProperty(ref _property, value);
            }
        }

        public void UpdateParam(MbQrCodeProperty property)
        {
            Property = property;
        }
    }
}
