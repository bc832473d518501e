/*
 * Base tracking strategy that holds the view-car process and tracking config for subclasses. Its
 * three virtual hooks do nothing, so position updates and draw calls are ignored unless a subclass
 * overrides them. ActiveBooked reads the session store on every access. The parameterless
 * constructor leaves both fields null.
 */
using Shared.Business.Config;
using Shared.Business.Storage;
using Position = Xamarin.Forms.GoogleMaps.Position;

namespace Shared.Business.Components.Home.ViewCar.TcpProcess
{
    public class TrackingProcessNotUse
    {
        public TrackingProcessNotUse()
        {
        }

        public TrackingProcessNotUse(ViewCarTcpProcess viewCarTcpProcess, TrackingConfig config)
        {
            ViewCarTcpProcess = viewCarTcpProcess;
            Config = config;
        }

        protected static ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;
        protected readonly TrackingConfig Config;

        protected readonly ViewCarTcpProcess ViewCarTcpProcess;

        public virtual void DrawPolylineFirstTime()
        {
        }

        public virtual void PositionUpdated(Position current, Position newPosition)
        {
        }

        public virtual void ClearPolyline()
        {
        }
    }
}
