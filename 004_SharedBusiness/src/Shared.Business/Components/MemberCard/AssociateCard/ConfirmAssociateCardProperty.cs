/*
 * Bindable card state holding id, owner name, expiry and phone number, where each setter passes
 * its backing field by reference to the inherited SetProperty rather than assigning directly.
 */
using Shared.Core.MVVM;

// ReSharper disable once CheckNamespace
namespace Shared.Business.Components.MemberCard.AssociateCard
{
    public class AppCardProperty : BindableBase
    {
        private string _cardId;
        private string _customerName;
        private long _expireDate;
        private string _phoneNumber;

        /// <summary>
        /// Kept as a string here, whereas ConfirmAssociateCardParam carries CardId as an int.
        /// </summary>
        public string CardId
        {
            get => _cardId;
            set => SetProperty(ref _cardId, value);
        }

        public string CardOwnerName
        {
            get => _customerName;
            set => SetProperty(ref _customerName, value);
        }

        public long ExpireDate
        {
            get => _expireDate;
            set => SetProperty(ref _expireDate, value);
        }

        public string PhoneNumber
        {
            get => _phoneNumber;
            set => SetProperty(ref _phoneNumber, value);
        }
    }
}
