/*
 * Shows a page whose XAML-defined web view loads the link passed to the constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.ZDeveloper.UI {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ZWebViewTest : ContentPage {
        public ZWebViewTest(string link) {
            InitializeComponent();
            // This must follow InitializeComponent, which creates XWebView; the string converts
            // implicitly to a URL web view source.
            this.XWebView.Source = link;
        }
    }
}
