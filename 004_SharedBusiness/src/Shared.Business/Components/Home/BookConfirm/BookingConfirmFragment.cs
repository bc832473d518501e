/*
 * Keeps a scroll limit value and finds, as its header, the first grid child placed in row 1.
 */
using System.Linq;
using Xamarin.Forms;

namespace Shared.Business.Components.Home.BookConfirm
{
    public partial class BookingConfirmFragment
    {
        private int scrollMaxValue;

        private View Header => Children.FirstOrDefault(child => GetRow(child) == 1);
    }
}
