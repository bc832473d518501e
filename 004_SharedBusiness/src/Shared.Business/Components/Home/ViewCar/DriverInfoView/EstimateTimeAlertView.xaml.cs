/*
 * A frame that shows an estimated-time alert: it loads its XAML layout, sets its margins from the
 * device safe area, and replaces the alert label's text whenever UpdateEstimateTime is called.
 */
using Shared.Core.Dependency;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.ViewCar.DriverInfoView
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EstimateTimeAlertView : JFrame
    {
        public EstimateTimeAlertView()
        {
            InitializeComponent();

            var safeArea = NativeHelperService.Current.GetSafeAreaInset();

            // The top margin equals the safe-area top inset, so the alert starts below the
            // reserved top region; the other sides stay at 8.
            Margin = new Thickness(8, safeArea.Top, 8, 8);
        }

        public void UpdateEstimateTime(string text, string title = "")
        {
            TimeLabelAlert.Text = text;
        }
    }
}
