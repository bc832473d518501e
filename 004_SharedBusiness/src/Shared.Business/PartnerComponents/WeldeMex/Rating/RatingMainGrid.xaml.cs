/*
 * Builds a rating screen grid: sets padding by platform, loads its XAML, then passes the rating
 * parameter to the view model held in BindingContext.
 */
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.Rating;
using Shared.Core.Dependency;
using Shared.Core.Extender;
using Shared.Core.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.WeldeMex.Rating
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RatingMainGrid : MainGrid
    {
        public RatingMainGrid(RatingParam param)
        {
            InitPadding();
            InitializeComponent();
            ObjectExtender.CastObject<RatingMainGridViewModel>(BindingContext).UpdateParam(param);
        }

        private void InitPadding()
        {
            // Android gets zero padding on every side.
            if (Utils.Android)
            {
                Padding = new Thickness(0);
                return;
            }

            // Other platforms pad only the top by the safe-area inset; sides and bottom stay zero.
            Thickness safeArea = NativeHelperService.Current.GetSafeAreaInset();
            Padding = new Thickness(0, safeArea.Top, 0, 0);
        }
    }
}
