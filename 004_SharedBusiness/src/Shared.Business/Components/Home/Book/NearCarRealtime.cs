/*
 * Polls every five seconds for cars near the pickup point of the session's active booking and
 * passes each current list of cars to a caller-supplied callback. Start stores the callback and a
 * company supplier, stops the timer, sends one request at once, then starts the timer so each tick
 * sends another. Each request is built from the active booking's pickup coordinates, vehicle type,
 * company and route, plus the keys of favorite companies read fresh from the supplier. Requests
 * carry increasing ids, and a response is delivered only if its id is still the latest. Pause,
 * Resume and Destroy share one flag that blocks both sending and delivery.
 */
using System;
using System.Collections.Generic;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Connect.ApiCore;
using Shared.Connect.Http;
using Shared.Connect.Http.Core;
using Shared.Core.Log;
using Timer = System.Timers.Timer;

namespace Shared.Business.Components.Home.Book
{
    public class NearCarRealtime
    {
        /// <summary>
        /// Polling period in milliseconds, so ticks come every five seconds.
        /// </summary>
        private const int TimeInterval = 5000;
        /// <summary>
        /// Set by Pause and Destroy; while true, Request sends nothing and late responses are not
        /// delivered.
        /// </summary>
        private bool _disableFetch;
        private readonly Timer _timer;
        private Action<List<CarNear>> _callback;
        private readonly CarNearRequest _carNearRequest;
        /// <summary>
        /// Incremented per request; if request 3 answers after request 4 was sent, 3 != 4 and that
        /// answer is dropped.
        /// </summary>
        private int _requestId;
        private Func<List<Company>> _funcCompanies;
        private static ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;

        public NearCarRealtime()
        {
            // AutoReset makes the timer fire repeatedly instead of once.
            _timer = new Timer
            {
                AutoReset = true,
                Interval = TimeInterval
            };
            _timer.Elapsed += TimerOnElapsed;

            // One request object is reused across polls; each call to Request rewrites its
            // location, vehicle, company, route and favorites.
            _carNearRequest = new CarNearRequest
            {
                CompanyIdsFavorite = new List<int>(),
                IsOnlyFavorite = 0,
                CompanyIdsDeny = new List<int>()
            };
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread when no synchronizing object
        /// is set, so Request can run off the UI thread.
        /// </summary>
        private void TimerOnElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            Request();
        }

        /// <summary>
        /// The callback must be non-null or every poll returns early; func is invoked on every
        /// poll.
        /// </summary>
        public void Start(Action<List<CarNear>> callback, Func<List<Company>> func)
        {
            _callback = callback;
            _funcCompanies = func;
            FetchNearCar();
        }

        private void FetchNearCar()
        {
            ClearEveryThings();
            Request();
            _timer.Start();
        }
        
        /// <summary>
        /// async void, so callers never wait; results arrive only through the callback.
        /// </summary>
        private async void Request()
        {
            if (
                _disableFetch 
                || _callback == null 
                || ActiveBooked.IsBooking
                )
            {
                ClearActionsStack();
                return;
            }

            // Until all four selections exist nothing is sent, but the timer keeps ticking and
            // tries again next interval.
            if (ActiveBooked.SrcAddress == null
                ||ActiveBooked.VehicleType == null
                || ActiveBooked.Company == null
                || ActiveBooked.Route == null
                )
            {
                return;
            }

            _carNearRequest.CurrentLatLocation = SessionStore.ActiveBooked.SrcAddress.Lat;
            _carNearRequest.CurrentLongLocation = SessionStore.ActiveBooked.SrcAddress.Lng;
            _carNearRequest.CarTypeId = ActiveBooked.VehicleType.VehicleId;
            _carNearRequest.CompanyId = ActiveBooked.Company.CompanyKey;
            _carNearRequest.RouterId = ActiveBooked.Route?.RouteId ?? 0;
            // Cleared and rebuilt each poll so companies no longer marked favorite stop being
            // sent.
            _carNearRequest.CompanyIdsFavorite.Clear();
            foreach (var company in _funcCompanies.Invoke())
            {
                if (company.CompanyType == CompanyType.Favorite)
                {
                    _carNearRequest.CompanyIdsFavorite.Add(company.CompanyKey);
                }
            }

            _requestId++;
            await new RealTimeCarInfo4Controller().OnSubscribe(_carNearRequest)
                .IsMultiRequest(true)
                .OnSubscribeId(_requestId)
                .OnError((code, response) =>
                {
                })
                .OnComplete((response,id) =>
                {
                    if (id != _requestId)
                    {
                        Logger.Debug($"{nameof(NearCarRealtime)} response của requestId cũ = {id} mới = {_requestId}");
                        return;
                    }
                    
                    // Checked again because Pause or Destroy may run while the request is in
                    // flight.
                    if (_disableFetch)
                    {
                        ClearActionsStack();
                        return;
                    }
                    
                    // pulish event
                    _callback?.Invoke(response.CarNears);
                })
                ;
        }

        private void ClearEveryThings()
        {
            ClearTimeIntervalRequest();
            ClearActionsStack();
        }

        private void ClearActionsStack()
        {
        }

        private void ClearTimeIntervalRequest()
        {
            _timer.Stop();
            _timer.Close();
        }

        public void Destroy()
        {
            _disableFetch = true;
            ClearEveryThings();
        }
        
        /// <summary>
        /// Unlike Destroy, the timer keeps running; ticks just return early until Resume clears the
        /// flag.
        /// </summary>
        public void Pause()
        {
            _disableFetch = true;
        }

        public void Resume()
        {
            _disableFetch = false;
        }
        
        /// <summary>
        /// Sends one request immediately, outside the timer schedule, subject to the same checks.
        /// </summary>
        public void Retry()
        {
            Request();
        }
    }
}
