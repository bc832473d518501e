/*
 * Loads the compiled XAML layout, then has the price alert view model bound to it refresh itself.
 */
using Shared.Core.Extender;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.ViewCar.TripInfoView
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PriceAlertViewV2 : StackLayout
    {
        public PriceAlertViewV2()
        {
            InitializeComponent();
            // Must follow InitializeComponent: a freshly constructed view has no parent, so only
            // its loaded markup can have set this context.
            this.BindingContext.CastObject<PriceAlertViewModel>().Update();
        }
    }
}
