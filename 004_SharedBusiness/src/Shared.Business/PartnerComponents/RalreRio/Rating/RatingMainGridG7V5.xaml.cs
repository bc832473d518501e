/*
 * Builds the rating main grid: sets the padding for the platform, loads the compiled XAML, then
 * passes the rating parameter to the view model held in its binding context.
 */
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.Rating;
using Shared.Core.Dependency;
using Shared.Core.Extender;
using Shared.Core.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.RalreRio.Rating
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RatingMainGridG7V5 : MainGrid
    {
        public RatingMainGridG7V5(RatingParam param)
        {
            InitPadding();
            InitializeComponent();
            // Runs after InitializeComponent, so the view model receives the parameter once the
            // XAML has loaded.
            BindingContext.CastObject<RatingMainGridG7V5ViewModel>().UpdateParam(param);
        }

        void InitPadding()
        {
            if (Utils.Android)
            {
                Padding = new Thickness(0);
            }
            else
            {
                var safeAreaInset = NativeHelperService.Current.GetSafeAreaInset();
                // Only the top safe-area inset is applied; left, right and bottom padding stay
                // zero.
                Padding = new Thickness(0, safeAreaInset.Top, 0, 0);
            }
        }
    }
}
