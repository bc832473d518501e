using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace Shared.Connect.Tcp
{
    /// <summary>
    /// The TCP link: the current connection (Get/NewTcp), the queue of messages to send, and the session.
    /// </summary>
    public class ConnectionManager
    {
        public static ConnectionManager Instance { get; } = new ConnectionManager();

        private readonly object _lock = new object();
        private TcpManager _tcp;

        internal ConcurrentQueue<BaMessage> Queue { get; } = new ConcurrentQueue<BaMessage>();

        /// <summary>
        /// Session key answered by the login (2101) or relogin (2108).
        /// </summary>
        public byte[] SessionKey { get; set; }

        /// <summary>
        /// A login or relogin was sent and its answer is awaited.
        /// </summary>
        public bool IsSentNoSessionKey { get; set; }

        private ConnectionManager()
        {
            _tcp = new TcpManager(this);
        }

        public static TcpManager Get()
        {
            lock (Instance._lock)
            {
                return Instance._tcp;
            }
        }

        /// <summary>
        /// Closes the current connection and gives a new, not yet connected one; the send queue is kept.
        /// </summary>
        public static TcpManager NewTcp()
        {
            lock (Instance._lock)
            {
                Instance._tcp?.Disconnect();
                Instance._tcp = new TcpManager(Instance);
                return Instance._tcp;
            }
        }
    }

    public class TcpManager
    {
        public const int ConnectTimeout = 10000;

        private static int _lastId;
        private static int _lastSequence;

        private readonly ConnectionManager _manager;
        private readonly object _sendLock = new object();
        private TcpClient _client;
        private NetworkStream _stream;

        public int Id { get; } = Interlocked.Increment(ref _lastId);

        public bool IsConnected => _client?.Connected == true;

        internal TcpManager(ConnectionManager manager)
        {
            _manager = manager;
        }

        public bool Reconnect(string host, int port)
        {
            Disconnect();
            if (string.IsNullOrWhiteSpace(host) || port <= 0)
            {
                return false;
            }

            var client = new TcpClient { NoDelay = true };
            try
            {
                if (!client.ConnectAsync(host, port).Wait(ConnectTimeout))
                {
                    client.Dispose();
                    return false;
                }

                _client = client;
                _stream = client.GetStream();
                return true;
            }
            catch (Exception)
            {
                client.Dispose();
                return false;
            }
        }

        public void Disconnect()
        {
            var client = _client;
            _client = null;
            _stream = null;
            try
            {
                client?.Close();
            }
            catch (Exception)
            {
                // already closed
            }
        }

        public void Enqueue(BaMessage message)
        {
            if (message != null)
            {
                _manager.Queue.Enqueue(message);
            }
        }

        public BaMessage Dequeue()
        {
            return _manager.Queue.TryDequeue(out var message) ? message : null;
        }

        public void EmptyQueue()
        {
            while (_manager.Queue.TryDequeue(out _))
            {
            }
        }

        /// <summary>
        /// Writes the frame of the message; answers the exception that stopped it, null when sent.
        /// </summary>
        public Exception SendMessage(BaMessage message)
        {
            try
            {
                var frame = message.Packetize(Interlocked.Increment(ref _lastSequence));
                var stream = _stream ?? throw new IOException("TCP not connected");
                lock (_sendLock)
                {
                    stream.Write(frame, 0, frame.Length);
                    stream.Flush();
                }

                return null;
            }
            catch (ObjectDisposedException e)
            {
                return new IOException(e.Message, e);
            }
            catch (Exception e)
            {
                return e;
            }
        }

        /// <summary>
        /// Blocks until bytes arrive; 0 when the server closed the connection.
        /// </summary>
        public int Read(byte[] buffer)
        {
            var stream = _stream ?? throw new IOException("TCP not connected");
            return stream.Read(buffer, 0, buffer.Length);
        }
    }
}
