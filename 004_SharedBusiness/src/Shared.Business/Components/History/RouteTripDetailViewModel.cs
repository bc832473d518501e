/*
 * Shows a finished trip's route on the map: start and end markers, a polyline built from the
 * tracking log between them, and a zoom to fit the whole route.
 */
using System.Threading.Tasks;
using Shared.Business.Components.Home.Main.Maps;
using Shared.Core.MVVM;
using Xamarin.Essentials;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.Components.History
{
    public class RouteTripDetailViewModel : ViewModel
    {
        MapManager MapManager { get; set; }

        TrackingLogModel TrackingLogModel { get; set; }
        
        public RouteTripDetailViewModel(MapManager mapManager, TrackingLogModel trackingLogModel): base()
        {
            MapManager = mapManager;
            TrackingLogModel = trackingLogModel;
        }

        public override async void OnCreateView()
        {
            base.OnCreateView();
            // Clears earlier map content before drawing so markers from a previous trip do not
            // remain.
            MapManager.Clear();
            MapManager.DrawStartMarker(TrackingLogModel.SrcAddress, null);
            MapManager.DrawEndMarker(TrackingLogModel.DstAddress, null, null);
            MapManager.ClearPolyline();
            Polyline polylines = MapManager.DrawPolyline(TrackingLogModel.SrcAddress, TrackingLogModel.DstAddress, TrackingLogModel.TrackingLog, null);
            // Zooming waits two seconds after drawing, then runs on the main thread, fitting the
            // view around the start point, the drawn polyline and the end point.
            await Task.Delay(2000);
            MainThread.BeginInvokeOnMainThread(() =>
            {
                MapManager.ZoomBoundPolyline(TrackingLogModel.SrcAddress, polylines, TrackingLogModel.DstAddress);
            });
        }
    }
}
