/*
 * Holds one tracking record: a source and a destination map position, plus the tracking log text
 * that goes with them.
 */
using Shared.Core.MVVM;

namespace Shared.Business.Components.History
{
    public class TrackingLogModel
    {
        /// <summary>
        /// Sets all three properties at once; their public setters still let callers replace each
        /// value later.
        /// </summary>
        public TrackingLogModel(Xamarin.Forms.GoogleMaps.Position srcAddress, Xamarin.Forms.GoogleMaps.Position dstAddress, string trackingLog)
        {
            SrcAddress = srcAddress;
            DstAddress = dstAddress;
            TrackingLog = trackingLog;
        }

        public Xamarin.Forms.GoogleMaps.Position SrcAddress { get; set; }
        public Xamarin.Forms.GoogleMaps.Position DstAddress { get; set; }

        public string TrackingLog { get; set; }
    }
}
