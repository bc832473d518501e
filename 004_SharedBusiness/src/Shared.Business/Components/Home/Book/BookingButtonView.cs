/*
 * Defines two primary-coloured buttons with white text that differ only in corner radius: 20 for
 * the rounded one, 0 for the rectangular one.
 */
using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Business.Components.Home.Book
{
    public class BookingButtonView : Button
    {
        public BookingButtonView()
        {
            CornerRadius = 20;
            BackgroundColor = Colors.Primary;
            TextColor = Color.White;
        }
    }

    public class BookingButtonRectangle : Button
    {
        public BookingButtonRectangle()
        {
            CornerRadius = 0;
            BackgroundColor = Colors.Primary;
            TextColor = Color.White;
        }
    }
}
