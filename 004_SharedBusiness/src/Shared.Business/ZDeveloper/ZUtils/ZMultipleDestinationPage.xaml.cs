/*
 * Code-behind for a compiled XAML page that asks its view model to update its address as soon as
 * the page is built.
 */
using Shared.Core.Extender;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.ZDeveloper.ZUtils
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ZMultipleDestinationPage : ContentPage
    {
        public ZMultipleDestinationPage()
        {
            InitializeComponent();

            // This runs after InitializeComponent, because the BindingContext it casts is only set
            // once the XAML has loaded.
            this.BindingContext.CastObject<ZMultipleDestinationPageViewModel>().UpdateAddress();
        }
    }
}
