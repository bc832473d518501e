/*
 * Base for a message handler that processes incoming TCP messages during a booking and keeps the
 * link alive with periodic pings. A looper calls OnKeepAlive with elapsed milliseconds. Every 3000
 * ms it checks the receive timeout and then sends a reusable ping carrying the current location
 * through SendQMessage. OnFinishSent and ResetUpdateStatusTime zero the wait counter, and
 * subclasses supply ProcessReceivedMessage.
 */
using System;
using System.IO;
using Shared.Business.Protocol.Tcp;
using Shared.Business.Storage;
using Shared.Business.Utilities;
using Shared.Connect.Constant;
using Shared.Connect.Tcp;
using Shared.Connect.Tcp.Writer;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.Network;
using Shared.Core.Resources;
using Shared.Core.Utilities;

namespace Shared.Business.Components.Home.ViewCar.TcpProcess
{
    public abstract class ViewCarRecvMessage : AbstractProcessedMessage, IKeepAliveTcp
    {
        public SendQMessage SendQMessage { get; set; }

        protected ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;

        /// <summary>
        /// Limit in milliseconds on the wait counter. CheckLongReceivedMessage throws once the
        /// counter reaches this value.
        /// </summary>
        public const int TimeReLoginWhenNotAckUpdateStatus = 15 * 1000;

        protected NetworkStatus ConnectState;

        private readonly IOException _networkInformationException;
        private readonly BaMessage _baMessagePing;
        private readonly PingMessage1205 _pingMessage1205;
        /// <summary>
        /// Counts milliseconds since it was last reset. It grows by 3000 for each ping tick and is
        /// zeroed by OnFinishSent, ResetUpdateStatusTime and the timeout path.
        /// </summary>
        private int _messageWaitingTime;

        public bool EnableKeepAlive { get; set; }
        public long AppBookId { get; set; }
        public ViewCarRecvMessage()
        {
            _networkInformationException = new IOException("Không có kết nối mạng");
            _pingMessage1205 = new PingMessage1205();
            _baMessagePing = new BaMessage(_pingMessage1205);
            SendQMessage = new SendQMessage();
        }

        private int _maxTimeForSendPing;//ms
        /// <summary>
        /// Nothing happens while no booking id is set or keep-alive is off. For example, with
        /// timeLooper 1000 the ping counter goes 1000, 2000, 3000 on the first three calls, and the
        /// fourth call sends the ping and zeroes the counter.
        /// </summary>
        public void OnKeepAlive(int timeLooper)
        {
            if (AppBookId == 0)
            {
                return;
            }

            if (!EnableKeepAlive)
            {
                return;
            }

            if (_maxTimeForSendPing >= 3000)
            {
                // This runs before the send, so a timeout throws without pinging and also leaves
                // the ping counter unreset.
                CheckLongReceivedMessage(3000);
                _maxTimeForSendPing = 0;
                SentUpdateState();
            }
            else
            {
                _maxTimeForSendPing += timeLooper;
            }
        }

        private void CheckLongReceivedMessage(int time)
        {
            // The check runs before the increment. Without a reset the counter goes 0, 3000, up to
            // 15000, so the sixth ping tick throws.
            if (_messageWaitingTime >= TimeReLoginWhenNotAckUpdateStatus)
            {
                _messageWaitingTime = 0;
                throw new TimeoutException("Thời gian không nhận được bản tin từ server:");
            }
            _messageWaitingTime += time;
        }

        private void SentUpdateState()
        {
            if (!Utils.IsNetConnected()) // kiểm tra thiết bị có kết nối internet ko
            {
                // Before throwing, this clears the wait counter and the re-login flag.
                ResetUpdateStatusTime();
                throw new IOException(Strings.DeviceNotInternetConnection);
            }
            // The same ping message instance is reused for every send, so only its coordinates are
            // overwritten here.
            _pingMessage1205.Lat = SessionStore.CurrentLat.Float(); // lấy dữ liệu lat lng để gửi lên server
            _pingMessage1205.Lng = SessionStore.CurrentLng.Float();
            SendQMessage.SendMessage(_baMessagePing);
        }

        public void OnFinishSent()
        {
            Logger.Debug("OnFinishSent ngắt thread gửi nhận dữ liệu");
            _messageWaitingTime = 0;
            _maxTimeForSendPing = 0;
        }

        public override async void HandleReceivedMessage(BaMessage message)
        {
            ProcessReceivedMessage(message);
        }

        protected abstract void ProcessReceivedMessage(BaMessage message);

        public void ResetUpdateStatusTime()
        {
            _messageWaitingTime = 0;
            SendQMessage.IsReLogin = false;
        }

        public virtual void SendMessage(AbstractSentMessage message)
        {
            SendQMessage?.SendMessage(message);
        }

        public void SendMessageNoWait(AbstractSentMessage message)
        {
            if (!UiUtils.CheckConnection())
            {
                // With no connection the message is never queued. Its callback gets Error with a
                // null payload instead.
                message.Callback?.Invoke(CallbackType.Error, null);
                return;
            }
            SendMessage(message);
        }
    }
}
