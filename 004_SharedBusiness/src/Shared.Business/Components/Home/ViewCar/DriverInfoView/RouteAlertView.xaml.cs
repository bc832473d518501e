/*
 * A frame-based view shows a single alert line, and Update replaces the alert label's text with
 * the given string.
 */
using Shared.Business.Resources;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.ViewCar.DriverInfoView
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RouteAlertView : JFrame
    {
        public RouteAlertView()
        {
            InitializeComponent();
        }


        public void Update(string alert)
        {
            LabelAlert.Text = alert;
        }
    }
}
