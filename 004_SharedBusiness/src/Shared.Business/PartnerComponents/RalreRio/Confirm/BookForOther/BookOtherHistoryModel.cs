/*
 * Wraps a BookOtherHistory entry for binding and adds a payment colour and a rotation that raise
 * change notifications through SetProperty.
 */
using System.Drawing;
using Shared.Business.Storage.Bo;
using Shared.Core.MVVM;

namespace Shared.Business.PartnerComponents.RalreRio.Confirm.BookForOther
{
    public class BookOtherHistoryModel: ViewViewModel<BookOtherHistory>
    {
        private Color _paymentColor;
        public Color PaymentColor
        {
            get => _paymentColor;
            set => SetProperty(ref _paymentColor, value);
        }
        
        private int _rotation;
        public int Rotation
        {
            get => _rotation;
            set => SetProperty(ref _rotation, value);
        }
        
        public BookOtherHistoryModel(BookOtherHistory history) : base(null, 500)
        {
            Model = history;
            
            // Pinned entries start at 0 degrees and unpinned ones at 270; the constructor sets
            // only this starting value.
            Rotation = Model.IsPin ? 0 : 270;
        }
    }
}
