/*
 * Runs one TCP session through a singleton. A high-priority work thread wakes every 200 ms and
 * dequeues one outgoing message from the current connection. It sends that message, or fires the
 * keep-alive callback when the queue is empty, then hands any bytes the separate receiver thread
 * has buffered to the registered handler. Connections are opened through ConnectionManager using
 * NetStore.Current's address and port. The work thread, the receiver thread and callers all share
 * MessageReceived, KeepAliveTcp and IsRunning; clearing IsRunning or replacing WorkThread ends the
 * loop.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using Shared.Connect.Tcp.Writer;
using Shared.Core.Log;

namespace Shared.Connect.Tcp
{
    public class WorkerThreadTcp
    {
        private const string SendSuccessLog = "Gửi thành công: #";
        /// <summary>
        /// SendMessage replaces the "#" with the message type before writing a failed send to the
        /// log file.
        /// </summary>
        private const string SendFailLog = "Gửi không thành công: #";

        public static WorkerThreadTcp Instance { get; } = new WorkerThreadTcp();

        /// <summary>
        /// Set by KillConnection. When true, the exiting work thread calls OnFinishReceived. It
        /// starts true, so a loop that ends on its own also reports finish.
        /// </summary>
        private bool _isFinished;
        public bool IsRunning { get; private set; }
        private ReceiverWorkerThread _receiverWorkerThread;
        private IMessageReceived MessageReceived { get; set; }
        private IKeepAliveTcp KeepAliveTcp { get; set; }

        private WorkerThreadTcp()
        {
            IsRunning = false;
            _isFinished = true;
        }

        private Thread WorkThread { get; set; }

        /// <summary>
        /// If starting the threads throws, the fresh connection is closed again and false is
        /// returned, so a caller never keeps a half-started session.
        /// </summary>
        public bool StartWithConnectTcp(IMessageReceived messageReceived, IKeepAliveTcp keepAlive = null)
        {
            if (!ConnectionManager.NewTcp().Reconnect(NetStore.Current.IpAddress, NetStore.Current.Port)) return false;
            try
            {
                Start(messageReceived, keepAlive);
            }
            catch (Exception)
            {
                ConnectionManager.Get().Disconnect();
                return false;
            }

            return true;
        }

        public bool Connect()
        {
            return ConnectionManager.NewTcp().Reconnect(NetStore.Current.IpAddress, NetStore.Current.Port);
        }

        /// <summary>
        /// Reconnects and restarts only the receiver thread, creating it on first use and stopping
        /// a live one first; the work thread is left as it is.
        /// </summary>
        public bool StartConnectTcpWithReceiverWorker()
        {
            if (!ConnectionManager.NewTcp().Reconnect(NetStore.Current.IpAddress, NetStore.Current.Port)) return false;
            if (_receiverWorkerThread == null)
            {
                _receiverWorkerThread = new ReceiverWorkerThread();
            }

            if (_receiverWorkerThread.IsAlive)
            {
                _receiverWorkerThread.Stop();
            }

            try
            {
                _receiverWorkerThread.Start();
            }
            catch (Exception)
            {
                ConnectionManager.Get().Disconnect();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Handlers are stored, and IsRunning is set, before WorkThread.Start so the loop condition
        /// and callbacks hold on the thread's first pass. Any previous receiver is stopped before
        /// it is replaced.
        /// </summary>
        public void Start(IMessageReceived messageReceived, IKeepAliveTcp keepAlive = null)
        {
            MessageReceived = messageReceived;
            KeepAliveTcp = keepAlive;
            WorkThread = new Thread(RunWorkThread) {Priority = ThreadPriority.Highest, Name = "WorkThread"};
            _receiverWorkerThread?.Stop();
            _receiverWorkerThread = new ReceiverWorkerThread();

            IsRunning = true;
            WorkThread.Start();
            _receiverWorkerThread.Start();
        }

        /// <summary>
        /// Swaps handlers without restarting threads; the receive buffer and send queue are cleared
        /// first so old data does not reach the new handler.
        /// </summary>
        public void Play(IMessageReceived messageReceived, IKeepAliveTcp keepAlive = null)
        {
            _receiverWorkerThread?.ReadBuffer?.Reset();
            ConnectionManager.Get().EmptyQueue();
            MessageReceived = messageReceived;
            KeepAliveTcp = keepAlive;
        }

        private void RunWorkThread()
        {
            Logger.Debug("WorkThread Bắt đầu thực hiện =>>>>>>>>>>>>>>>");
            BaMessage sendMessage = null;
            IsRunning = true;
            try
            {
                // The identity check lets Start replace WorkThread: an older thread sees it is no
                // longer current and leaves the loop.
                while (IsRunning && WorkThread == Thread.CurrentThread)
                {
                    try
                    {
                        sendMessage = ConnectionManager.Get().Dequeue();
                        if (sendMessage != null)
                        {
                            SendMessage(out _, ConnectionManager.Get(), sendMessage);
                        }
                        else
                        {
                            KeepAliveTcp?.OnKeepAlive(200);
                        }

                        // Runs on every pass after any send, so bytes buffered meanwhile are
                        // delivered in the same 200 ms cycle.
                        ReceiveMessage();
                    }
                    catch (ArgumentException e)
                    {
                        Log("RunWorkThread ArgumentException Không đóng gói được message:", e);
                    }
                    catch (Exception e)
                    {
                        // Includes IOException rethrown by SendMessage or ReceiveMessage.
                        // sendMessage is this pass's dequeued message, or null if the queue was
                        // empty.
                        Log("RunWorkThread IsRunning Lỗi khi gửi và nhận từ server: TCP ID: ", e);
                        PublishError(sendMessage);
                    }

                    Thread.Sleep(200);
                }
            }
            catch (ThreadInterruptedException e)
            {
                Log("RunWorkThread ThreadInterruptedException: Ngắt thread khi đang thread.sleep", e);
            }
            catch (Exception e)
            {
                Log("RunWorkThread Exception: Lỗi xảy ra", e);
            }
            finally
            {
                // Only the current work thread may clear IsRunning, so a superseded thread cannot
                // stop its replacement.
                if (WorkThread == Thread.CurrentThread) IsRunning = false;
            }

            // A superseded thread also skips the finish callbacks, which belong to the thread now
            // running.
            if (WorkThread != Thread.CurrentThread) return;

            KeepAliveTcp?.OnFinishSent();

            if (_isFinished)
            {
                MessageReceived?.OnFinishReceived();
            }
            Log($"Kết thúc WorkThread.ThreadState = {WorkThread?.ThreadState}");
        }

        /// <summary>
        /// tcpManager reports failure by return value. Only an IOException is rethrown, ending the
        /// pass as a connection error; other failures just go to the log file. A send that succeeds
        /// while the handler reports no connection still counts as SentFail and becomes an
        /// IOException.
        /// </summary>
        private void SendMessage(out Exception exception, TcpManager tcpManager, BaMessage sendMessage)
        {
            exception = tcpManager.SendMessage(sendMessage);
            Shared.Connect.Common.LogMessage.Sent(sendMessage);
            // Read once so the checks below all use the same handler even if PauseRecvMessage
            // clears the property meanwhile.
            var received = MessageReceived;

            if (exception != null)
            {
                received?.PublicProgress(Constant.CallbackType.SentFail, sendMessage);

                if (exception is IOException)
                {
                    throw exception;
                }

                Logger.WriteFile(SendFailLog.Replace("#", sendMessage.Type.ToString()));
                return;
            }

            if (received == null) return;

            if (received.IsConnected())
                received.PublicProgress(Constant.CallbackType.SentSuccess, sendMessage);
            else
            {
                received.PublicProgress(Constant.CallbackType.SentFail, sendMessage);
                throw new IOException($"Gửi thành công message khi thiết bị có dấu hiệu mất kết nối: {sendMessage.Type}");
            }
        }

        private void ReceiveMessage()
        {
            // Bytes read before the receiver failed are delivered first; the rethrow then sends
            // the loop into PublishError.
            if (_receiverWorkerThread.Exception != null)
            {
                PushMessageReceived();
                Log("ReceiveMessage Exception", _receiverWorkerThread.Exception);
                throw _receiverWorkerThread.Exception;
            }

            PushMessageReceived();
        }

        private void PushMessageReceived()
        {
            // The buffer is taken and reset before dispatch so the same bytes are not handed over
            // again on the next pass.
            if (_receiverWorkerThread.ReadBuffer.GetOffset() <= 0) return;

            var bytes = _receiverWorkerThread.ReadBuffer.GetBuffer();
            _receiverWorkerThread.ReadBuffer.Reset();
            ProcessMessageReceived(bytes);
        }

        public bool Running()
        {
            // While the thread is inside Thread.Sleep its state is WaitSleepJoin, so this can be
            // false between passes even though the loop is alive.
            return IsRunning && WorkThread?.ThreadState == ThreadState.Running;
        }

        /// <summary>
        /// Does not wait for the work thread; it exits at its next loop check, up to 200 ms later.
        /// _isFinished then decides whether OnFinishReceived fires, so MessageReceived is kept
        /// here.
        /// </summary>
        public void KillConnection(bool isProcessFinish = true)
        {
            _isFinished = isProcessFinish;

            ConnectionManager.Get().Disconnect();
            _receiverWorkerThread?.Stop();

            IsRunning = false;
            KeepAliveTcp = null;
            Log($"KillRecvQThread WorkThread.ThreadState = {WorkThread?.ThreadState}");
        }

        /// <summary>
        /// Detaches both handlers and clears pending input and output, leaving the connection and
        /// threads running; Play attaches new handlers.
        /// </summary>
        public void PauseRecvMessage()
        {
            _receiverWorkerThread?.ReadBuffer?.Reset();
            MessageReceived = null;
            KeepAliveTcp = null;
            ConnectionManager.Get().EmptyQueue();
            Log($"PauseRecvMessage WorkThread.ThreadState = {WorkThread?.ThreadState}");
        }

        private void AbortThread()
        {
            // A thread sleeping between passes is not in the Running state, so it is left alone.
            if (WorkThread?.ThreadState != ThreadState.Running) return;

            try
            {
                WorkThread?.Abort();
            }
            catch (Exception e)
            {
                Log("killRecvQThread", e);
            }
        }

        public ThreadState GetThreadState()
        {
            // Before the first Start there is no thread, which is reported as Unstarted.
            return WorkThread?.ThreadState ?? ThreadState.Unstarted;
        }

        /// <summary>
        /// Synchronized locks on the instance, so this and PublishError never overlap.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void ProcessMessageReceived(byte[] bs)
        {
            try
            {
                if (bs == null || bs.Length == 0)
                {
                    Log("onProgressUpdate: dữ liệu trả về null");
                    return;
                }

                // A throwing handler is caught below and only its stack trace is logged, so the
                // work loop keeps running.
                MessageReceived.MessageReceived(bs);
            }
            catch (Exception e)
            {
                Log("onProgressUpdate:" + e.StackTrace);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        private void PublishError(BaMessage message)
        {
            try
            {
                if (_receiverWorkerThread != null)
                {
                    // Clearing the stored exception stops ReceiveMessage rethrowing the same error
                    // on every later pass.
                    _receiverWorkerThread.Exception = null;
                }

                ConnectionManager.Get()?.Disconnect();
                MessageReceived?.OnTcpError(message);
            }
            catch (Exception e)
            {
                Log("WorkThread PublishError Exception >>>", e);
            }
        }

        private void Log(string log, Exception e = null)
        {
            var exeMsg = e != null ? e.ToString() : "";
            // Prefixes each line with the work thread's state and the calling thread's managed id,
            // telling the work, receiver and caller threads apart.
            var message =
                $"[{WorkThread?.ThreadState} - {Thread.CurrentThread.ManagedThreadId}] {log} {exeMsg}";
            Logger.WriteFile(GetType().ToString(), message);
        }
    }
}
