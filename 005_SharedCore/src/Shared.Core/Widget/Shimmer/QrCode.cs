/*
 * Draws a gray placeholder for a QR code by filling the StackLayout with twenty full-width gray
 * bars, each 10 units high.
 */
namespace Shared.Core.Widget.Shimmer {
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class QrCode : global::Xamarin.Forms.Grid {
        public QrCode() {
            // Runs before the loop because it sets up the StackLayout the bars are added to.
            InitializeComponent();
            for (int i = 0; i < 20; i++) {
                this.StackLayout.Children.Add(new global::Xamarin.Forms.BoxView() {
                    BackgroundColor = global::Xamarin.Forms.Color.Gray,
                    HorizontalOptions = global::Xamarin.Forms.LayoutOptions.Fill,
                    HeightRequest = 10
                });
            }
        }
    }
}
