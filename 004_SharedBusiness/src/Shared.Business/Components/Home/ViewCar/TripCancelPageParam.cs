/*
 * Carries the booking to show and the callback that receives the chosen cancel reason.
 */
using System;
using Shared.Business.Storage;
using Shared.Connect.Tcp.Writer;

namespace Shared.Business.Components.Home.ViewCar
{
    public class TripCancelPageParam
    {
        public System.Action<ClientCancelPropertyExtension> CallBack;
        public ActiveBookedStore ActiveBooked { get; set; }
        public TripCancelPageParam() { }
    }
}
