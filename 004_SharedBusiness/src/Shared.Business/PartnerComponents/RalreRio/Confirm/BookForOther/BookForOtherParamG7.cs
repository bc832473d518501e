/*
 * Holds what the book-for-other page needs: the other user and payment to show, whether they are
 * editable, and the callbacks for accepting or cancelling.
 */
using System;
using Shared.Business.Storage.Bo;
using Shared.Connect.Controller.Wallet;

namespace Shared.Business.PartnerComponents.RalreRio.Confirm.BookForOther
{
    public class BookForOtherParamG7
    {
        public bool IsEditable { get; set; } = true;

        public User OtherUserModel { get; set; }
        
        public PaymentTypesItem PaymentType { get; set; }

        public Action<User, PaymentTypesItem> AcceptAction { get; set; }
        
        public Action CancelAction { get; set; }
    }
}
