/*
 * Puts outgoing messages on the shared connection manager's queue. A message that expects a reply
 * first shows a wait dialog, is registered under its expected reply type and arms one shared
 * timer. If that timer fires before the message is flagged as answered, the message's timeout
 * callback runs. IsReLogin records whether the last message sent without WaitConnect priority was
 * a relogin.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using Shared.Connect.Tcp;
using Shared.Connect.Tcp.Writer;
using Shared.Core.Dialog;
using Shared.Core.Extender;

namespace Shared.Business.Components.Home.ViewCar.TcpProcess
{
    public class SendQMessage
    {
        /// <summary>
        /// Keyed by the reply type each waiting message expects, so there is at most one entry per
        /// reply type.
        /// </summary>
        private readonly Dictionary<BaMessageType, AbstractSentMessage> _waitableMessages;
        /// <summary>
        /// One timer serves every waiting message and is stopped before each new delayed action is
        /// posted.
        /// </summary>
        private readonly Timer _timeoutHandler;
        public bool IsReLogin { get; set; }

        public SendQMessage()
        {
            _waitableMessages = new Dictionary<BaMessageType, AbstractSentMessage>();
            _timeoutHandler = new Timer();
        }

        public void SendMessage(AbstractSentMessage sentMessage)
        {
            if (sentMessage == null) return;
            var message = new BaMessage(sentMessage)
            {
                Callback = sentMessage.Callback,
                Type = sentMessage.GetMessageType()
            };
            // WaitConnect-priority messages leave IsReLogin unchanged. Any other message sets it
            // true only for Relogin1252 and false otherwise.
            if (message.Type.GetPriorityType() != Connect.Constant.PriorityType.WaitConnect)
            {
                IsReLogin = message.Type == BaMessageType.Relogin1252;
            }

            ConnectionManager.Get().Enqueue(message);
        }

        public void SendMessage(BaMessage baMessage)
        {
            if (baMessage == null) return;
            ConnectionManager.Get().Enqueue(baMessage);
        }

        /// <summary>
        /// Đẩy bản tin vào hàng đợi chờ magic message
        /// </summary>
        public async void SendMessageWaiting(AbstractSentMessage sentMessage, string msg)
        {
            if (sentMessage == null)
            {
                throw new ArgumentException("SendMessageWaiting Đối tượng bản tin gửi đi bị null");
            }

            // A message expecting no reply skips the dialog and the timer and goes straight to the
            // queue.
            if (sentMessage.GetReceivedMessageType() == BaMessageType.None)
            {
                _waitableMessages.Remove(sentMessage.GetReceivedMessageType());
            }
            else
            {
                await WaitDialog.Show(msg);
                // Cleared before the timer is armed, because the timeout callback runs only if
                // this flag is still false when the delay ends.
                sentMessage.IsHasRecvMessage = false;
                _waitableMessages.Put(sentMessage.GetReceivedMessageType(), sentMessage);
                _timeoutHandler.Stop();
                _timeoutHandler.PostDelayed(async () =>
                    {
                        await WaitDialog.Dismiss();
                        if (!sentMessage.IsHasRecvMessage)
                        {
                            OnHandleTimeout(sentMessage);
                        }

                        // Marked true after the timeout check, so a later check sees the message
                        // as settled and does not run the callback.
                        sentMessage.IsHasRecvMessage = true;
                    },
                    sentMessage.Timeout * 1000);
            }

            SendMessage(sentMessage);
        }

        public void OnHandleTimeout(AbstractSentMessage sentMessage)
        {
            // With no timeout callback set, the timeout does nothing.
            sentMessage.TimeoutCallback?.Invoke(sentMessage);
        }
    }
}
