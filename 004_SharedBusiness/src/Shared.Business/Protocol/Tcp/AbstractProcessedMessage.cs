using System;
using System.Runtime.CompilerServices;
using Shared.Connect.Common;
using Shared.Connect.Constant;
using Shared.Connect.Tcp;
using Shared.Core.Binary;
using Shared.Core.Log;
using Xamarin.Essentials;

namespace Shared.Business.Protocol.Tcp
{
    /// <summary>
    /// Định nghĩa các thao tác thực hiện liên quan dữ liệu Tcp nhận được
    /// </summary>
    public abstract class AbstractProcessedMessage: ReceivedMessage, IMessageReceived
    {
        public const int HandlerWhatReceived = 0;
        public const int HandlerPublicProgress = 1;
        public const int HandlerRecvMsg = 2;

        /// <summary>
        /// Là logic tùy biến cho từng trường hợp của message
        /// </summary>
        /// <param name="message">BaMessage</param>
        public abstract void HandleReceivedMessage(BaMessage message);

        /// <summary>
        /// Function after received finished
        /// </summary>
        protected virtual void FinishReceivedMessage()
        {
        }

        protected AbstractProcessedMessage() : base(BaMessage.MessageHeader)
        {
        }

        public virtual void MessageReceived(byte[] message)
        {
            base.Received(message);
        }

        /// <summary>
        /// Thao tác khi server trả về 1 message lỗi
        /// </summary>
        public virtual void OnTcpError(BaMessage message)
        {
        }

        public virtual void OnFinishReceived()
        {
            SendToTarget(HandlerRecvMsg);
        }

        public virtual bool IsConnected()
        {
            return Connectivity.NetworkAccess == NetworkAccess.Internet;
        }

        /// <summary>
        /// Gửi progressUpdate với convert mess nhận được
        /// </summary>
        public virtual bool PublicProgress(CallbackType type, BaMessage message)
        {
            if (message.Callback == null || message.Type == MessageType.PingMessageType)
            {
                return false;
            }

            SendToTarget(HandlerPublicProgress, message, type);
            return true;
        }

        /// <summary>
        /// Called after received message from server
        /// </summary>
        /// <param name="bs">Binary Stream Sockets</param>
        public override object OnUnpacketize(byte[] bs)
        {
            var message = BaMessage.Convert(bs, null);
            try
            {
                if (message != null)
                {
                    SendMessageToMainThread(message);
                }

                return message;
            }
            catch (Exception ex)
            {
                Logger.WriteFile(ex);
            }

            return null;
        }

        /// <summary>
        /// Gửi dữ liệu đến main thread
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected virtual void SendMessageToMainThread(BaMessage message)
        {
            SendToTarget(HandlerWhatReceived, message);
        }

        protected void SendToTarget(int what, BaMessage? message = null, CallbackType type = CallbackType.SocketMessageReceive)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                switch (what)
                {
                    case HandlerPublicProgress:
                        message?.Callback(type, message);
                        break;
                    case HandlerWhatReceived:
                        HandleReceivedMessage(message!);
                        break;
                    default:
                    {
                        if (what == HandlerRecvMsg)
                        {
                            FinishReceivedMessage();
                        }
                    }
                        break;
                }
            });
        }

        public override int GetMinMessageLength()
        {
            return 24;
        }

        public override int GetDataLength(byte[] pk)
        {
            return BinaryHelper.GetInt(pk, 19);
        }

        public override void OnChecksumError(byte[] bs)
        {
            Logger.Binary(bs);
        }
    }
}
