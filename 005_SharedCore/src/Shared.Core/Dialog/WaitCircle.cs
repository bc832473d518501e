/*
 * Shows a blocking popup with only a spinner. Show pushes a WaitDialog whose content is a 64×64
 * frame holding a running ActivityIndicator, with background closing turned off. Dismiss closes it
 * through the inherited DismissAsync.
 */
using System.Threading.Tasks;
using Shared.Core.Constant;
using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Core.Dialog
{
    public class WaitCircle : AbstractPopup
    {
        public static async Task Show()
        {
            // The page pushed is a WaitDialog, not a WaitCircle, and WaitCircle.Dismiss and
            // WaitDialog.Dismiss both end in the same inherited DismissAsync.
            await PushAsync(
                new WaitDialog
                {
                    CloseWhenBackgroundIsClicked = false,
                    Content = new Frame
                    {
                        HorizontalOptions = LayoutOptions.Center,
                        CornerRadius      = 32,
                        Margin            = new Thickness(16),
                        HeightRequest     = 64,
                        WidthRequest      = 64,
                        VerticalOptions   = LayoutOptions.Center,
                        Padding           = new Thickness(0),
                        Content = new StackLayout
                        {
                            HorizontalOptions = LayoutOptions.Center,
                            VerticalOptions   = LayoutOptions.Center,
                            Padding           = new Thickness(0),
                            Spacing           = 0,
                            Orientation       = StackOrientation.Vertical,
                            Children =
                            {
                                new ActivityIndicator
                                {
                                    // The 40×40 spinner sits centered in the 64×64 frame, whose
                                    // CornerRadius of 32 is half its side, which makes the frame a
                                    // circle.
                                    HeightRequest = 40,
                                    IsRunning     = true,
                                    WidthRequest  = 40,
                                    Color         = Colors.Primary
                                }
                            }
                        }
                    }
                });
        }

        public static async Task Dismiss()
        {
            await DismissAsync();
        }
    }
}
