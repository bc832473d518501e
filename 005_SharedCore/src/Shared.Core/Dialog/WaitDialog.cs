/*
 * A loading popup with an optional message. The static Show picks the spinner-only WaitCircle for
 * a null or blank message, and otherwise builds a rectangle holding a spinner and a label. The
 * label is kept in a field so UpdateMessage can change its text while the popup is up. Dismiss
 * closes it through the inherited DismissAsync.
 */
using System.Threading.Tasks;
using Shared.Core.Constant;
using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Core.Dialog
{
    public class WaitDialog : AbstractPopup
    {
        public bool IsAppearing { get; set; }
        private Label _label;

        /// <summary>
        /// For example, Show("  ") is whitespace and shows the circle, while Show("Saving") shows
        /// the rectangle with that text.
        /// </summary>
        public static async Task Show(string str = null)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                await WaitCircle.Show();
            }
            else
            {
                await new WaitDialog().ShowRectangle(str);
            }
        }

        /// <summary>
        /// Can be called directly on an instance so the caller keeps a reference for UpdateMessage;
        /// the label is hidden only for null or empty text.
        /// </summary>
        public async Task ShowRectangle(string str)
        {
            var wd = this;
            _label = new Label
                     {
                         VerticalOptions = LayoutOptions.Center,
                         Text            = str,
                         Style           = Styles.StDialogMessage,
                         IsVisible       = !string.IsNullOrEmpty(str),
                     };
            // Background taps never close the wait popup.
            wd.CloseWhenBackgroundIsClicked = false;
            wd.Content = new Frame
                         {
                             HorizontalOptions = LayoutOptions.Center,
                             CornerRadius      = 10,
                             Margin            = new Thickness(16),
                             VerticalOptions   = LayoutOptions.Center,
                             Padding           = new Thickness(10, 5, 10, 5),
                             Content = new StackLayout
                                       {
                                           HorizontalOptions = LayoutOptions.Center,
                                           Padding           = new Thickness(0),
                                           Orientation       = StackOrientation.Horizontal,
                                           Children =
                                           {
                                               new ActivityIndicator
                                               {
                                                   Margin        = new Thickness(8),
                                                   HeightRequest = 48,
                                                   IsRunning     = true,
                                                   WidthRequest  = 48,
                                                   Color         = Colors.Primary
                                               },
                                               _label,
                                           }
                                       }
                         };
            await PushAsync(wd);
        }


        /// <summary>
        /// Does nothing until ShowRectangle has created the label, so the call is ignored on a
        /// fresh instance.
        /// </summary>
        public void UpdateMessage(string value)
        {
            if (_label is Label label)
            {
                label.Text = value;
            }
        }

        public static async Task Dismiss()
        {
            await DismissAsync();
        }
    }
}
