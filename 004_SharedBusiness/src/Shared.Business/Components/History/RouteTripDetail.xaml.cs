/*
 * Code-behind for a page that details one tracked trip, pairing the map in its XAML layout with a
 * view model built from the tracking log.
 */
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.History
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RouteTripDetail : LfContentPage
    {
        public RouteTripDetail(TrackingLogModel model)
        {
            InitializeComponent();
            // InitializeComponent has to run first, because XMapView is only created there before
            // its MapManager can be read.
            this.BindingContext = new RouteTripDetailViewModel(this.XMapView.MapManager, model);
        }
    }
}
