/*
 * Polls the server for the status of the scheduled orders supplied by a caller, on a repeating
 * timer, and passes each fresh result list to a callback. The start methods tear down any existing
 * timer before building a new one, so a changed interval takes effect. Each request carries an
 * increasing id, and responses whose id is no longer the latest are dropped. A disable flag, set
 * by pause and destroy, stops both new requests and delivery of in-flight responses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.OrderTrip;
using Shared.Core.Log;
using Timer = System.Timers.Timer;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    public class RequestOrderStateProcess
    {
        private const int TimeInterval10000 = 10000;
        private const int TimeInterval5000 = 5000;

        /// <summary>
        /// When true, timer ticks and retries return without requesting, and completed responses
        /// are not delivered.
        /// </summary>
        private bool _disableFetch;
        private Timer _timer;
        private int _timeInterval;

        private readonly Action<List<GetMultiTripResponseItem>> _callback;
        private readonly GetMultiTripStatusRequest _request;
        /// <summary>
        /// Incremented once per request and used as the subscribe id, so only the newest response
        /// reaches the callback.
        /// </summary>
        private int _requestId;
        private readonly Func<List<ScheduleOrder>> _funcListOrder;
        private bool _isRequesting;

        public RequestOrderStateProcess(Func<List<ScheduleOrder>> funcListOrder,
            Action<List<GetMultiTripResponseItem>> callback)
        {
            _funcListOrder = funcListOrder;
            _callback = callback;
            // Credentials are read from the session once, here; location and trip list are
            // refreshed on every request.
            _request = new GetMultiTripStatusRequest
            {
                Mobile = SessionStore.User.Phone,
                Password = SessionStore.User.Password
            };
            _isRequesting = true;
        }

        /// <summary>
        /// Reuses the timer if one exists, keeping its old interval, so the public start methods
        /// clear it first to apply a new delay.
        /// </summary>
        private void StartTimer(int timeDelay = 0)
        {
            _timeInterval = timeDelay;
            if (_timer == null)
            {
                _timer = new Timer
                {
                    AutoReset = true,
                    Interval = _timeInterval <= 0 ? TimeInterval10000 : _timeInterval
                };
                _timer.Elapsed += TimerOnElapsed;
            }

            _timer.Start();
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread by default, so requests and
        /// callbacks may run off the UI thread.
        /// </summary>
        private void TimerOnElapsed(object sender, ElapsedEventArgs e)
        {
            Request();
        }

        /// <summary>
        /// Same as Start but fires one request right away instead of waiting a full interval.
        /// </summary>
        public void StartImmediately(int timeDelay = 0)
        {
            _disableFetch = false;
            ClearEveryThings();
            Request();
            StartTimer(timeDelay);
        }

        public void Start(int timeDelay = 0)
        {
            _disableFetch = false;
            ClearEveryThings();
            StartTimer(timeDelay);
        }


        /// <summary>
        /// Fire-and-forget: async void, so callers and timer ticks do not wait for it, and
        /// overlapping requests are possible.
        /// </summary>
        private async void Request()
        {
            if (_disableFetch || _callback == null) return;

            var orders = _funcListOrder?.Invoke();
            // No orders means no request and no callback, so the consumer keeps its previous
            // result.
            if (orders == null || orders.Count == 0) return;

            _isRequesting = true;

            _request.Lat = SessionStore.CurrentLat;
            _request.Lng = SessionStore.CurrentLng;
            _request.Trips = orders.Select(order => new GetMultiTripRequestItem
            {
                BookId = order.BookId
            }).ToList();

            _requestId++;
            await new GetMultiTripStatusController().OnSubscribe(_request)
                .IsMultiRequest(true)
                .OnSubscribeId(_requestId.ToString())
                .OnError((i, response) =>
                {
                    _isRequesting = false;
                })
                .OnComplete((response, controller, id) =>
                {
                    // Example: ticks send ids 3 and 4; if response 3 arrives after 4 was sent, it
                    // is ignored here.
                    if (id != _requestId.ToString())
                    {
                        Logger.Debug($"{nameof(RequestOrderStateProcess)} response của requestId cũ = {id} mới = {_requestId}");
                        _isRequesting = false;
                        return;
                    }

                    if (_disableFetch)
                    {
                        _isRequesting = false;
                        return;
                    }

                    _callback.Invoke(response.Trips);
                    _isRequesting = false;
                });
        }


        /// <summary>
        /// Leaves _timer null so the next StartTimer builds a fresh one.
        /// </summary>
        private void ClearEveryThings()
        {
            if (_timer != null)
            {
                _timer.Stop();
                _timer.Close();
            }

            _timer = null;
        }

        public void DestroyTimer()
        {
            _disableFetch = true;
            ClearEveryThings();
        }

        /// <summary>
        /// Keeps the timer running; ticks still fire but Request returns early until Resume.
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
        /// Requests immediately without touching the timer, and does nothing while paused or
        /// destroyed.
        /// </summary>
        public void Retry()
        {
            Request();
        }
    }
}
