/*
 * Holds the four card details shown on the OTP confirmation screen; each setter goes through
 * SetProperty, so bound views refresh when a value changes.
 */
using Shared.Core.MVVM;

namespace Shared.Business.Components.MemberCard.AssociateCard
{
    public class ValidateOtpCardModel : BindableBase
    {
        
        private string _cardType;
        public string CardType
        {
            get => _cardType;
            set => SetProperty(ref _cardType, value);
        }

        private string _cardClass;
        public string CardClass
        {
            get => _cardClass;
            set => SetProperty(ref _cardClass, value);
        }

        
        private string _customerName;
        public string CustomerName
        {
            get => _customerName;
            set => SetProperty(ref _customerName, value);
        }

        private string _confirmMethod;
        public string ConfirmMethod
        {
            get => _confirmMethod;
            set => SetProperty(ref _confirmMethod, value);
        }

    }
}
