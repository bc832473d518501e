// Stand-in for the taxi back end: its TCP side, framed and serialized by Shared.Connect's own BaMessage.
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Shared.Connect.SerializeByte;
using Shared.Connect.Tcp;
using Shared.Connect.Tcp.Reader;
using Shared.Connect.Tcp.Writer;

namespace TaxiServer
{
    public class TcpHost
    {
        private readonly Server _server;
        private TcpListener _listener;
        private readonly ConcurrentDictionary<TcpSession, bool> _sessions = new ConcurrentDictionary<TcpSession, bool>();

        public TcpHost(Server server)
        {
            _server = server;
        }

        public int Start(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Task.Run(Accept);
            return ((IPEndPoint)_listener.LocalEndpoint).Port;
        }

        public void Stop()
        {
            _listener?.Stop();
            foreach (var session in _sessions.Keys)
            {
                session.Close();
            }
        }

        private async Task Accept()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = await _listener.AcceptTcpClientAsync();
                }
                catch (Exception)
                {
                    return;
                }

                var session = new TcpSession(_server, client);
                _sessions[session] = true;
                _ = Task.Run(() =>
                {
                    session.Run();
                    _sessions.TryRemove(session, out _);
                });
            }
        }
    }

    /// <summary>
    /// One connection of the app: login/relogin, the booking it starts, pings and cancels; the trip talks back through it.
    /// </summary>
    public class TcpSession
    {
        /// <summary>
        /// LoginStatus of a login that succeeded (AckLoginMessage2101).
        /// </summary>
        public const byte LoginOk = 1;

        private readonly Server _server;
        private readonly TcpClient _client;
        private readonly NetworkStream _stream;
        private readonly object _sendLock = new object();
        private int _sequence;

        public string Phone { get; private set; }

        public byte[] SessionKey { get; private set; }

        public bool IsOpen { get; private set; } = true;

        public TcpSession(Server server, TcpClient client)
        {
            _server = server;
            _client = client;
            _client.NoDelay = true;
            _stream = client.GetStream();
        }

        public void Close()
        {
            IsOpen = false;
            try
            {
                _client.Close();
            }
            catch (Exception)
            {
            }
        }

        public void Run()
        {
            var buffer = new byte[0];
            var chunk = new byte[8192];
            try
            {
                while (IsOpen)
                {
                    var count = _stream.Read(chunk, 0, chunk.Length);
                    if (count <= 0)
                    {
                        break;
                    }

                    var joined = new byte[buffer.Length + count];
                    Buffer.BlockCopy(buffer, 0, joined, 0, buffer.Length);
                    Buffer.BlockCopy(chunk, 0, joined, buffer.Length, count);
                    buffer = joined;
                    buffer = ReadFrames(buffer);
                }
            }
            catch (Exception e) when (e is System.IO.IOException || e is ObjectDisposedException || e is SocketException)
            {
            }

            IsOpen = false;
            _server.State.Detach(this);
        }

        /// <summary>
        /// Handles every whole frame at the start of the buffer; answers the bytes left.
        /// </summary>
        private byte[] ReadFrames(byte[] buffer)
        {
            while (true)
            {
                var start = IndexOfHeader(buffer);
                if (start < 0)
                {
                    return buffer.Length > 3 ? buffer[^3..] : buffer;
                }

                if (buffer.Length - start < BaMessage.HeaderLength)
                {
                    return buffer[start..];
                }

                var length = BinaryLibrary.GetInt32(buffer, start + BaMessage.LengthOffset);
                var total = BaMessage.HeaderLength + Math.Max(0, length) + 1;
                if (buffer.Length - start < total)
                {
                    return buffer[start..];
                }

                var frame = buffer[start..(start + total)];
                buffer = buffer[(start + total)..];
                BaMessage message = null;
                try
                {
                    message = BaMessage.Convert(frame, null);
                }
                catch (Exception e)
                {
                    message = ReadClientCancel(frame);
                    if (message == null)
                    {
                        _server.Log($"TCP frame not read: {e.Message}");
                    }
                }

                if (message != null)
                {
                    try
                    {
                        Handle(message);
                    }
                    catch (Exception e)
                    {
                        _server.Log($"TCP {message.Type}: {e}");
                    }
                }
            }
        }

        /// <summary>
        /// ClientCancelMessage1251 has no parameterless constructor, so the serializer cannot create it:
        /// its body is read into a class of the same layout.
        /// </summary>
        private static BaMessage ReadClientCancel(byte[] frame)
        {
            if (BinaryLibrary.GetShort(frame, BaMessage.TypeOffset) != (short)BaMessageType.ClientCancel)
            {
                return null;
            }

            var body = frame[BaMessage.HeaderLength..^1];
            var read = body.Deserialize<ClientCancelBody>();
            return new BaMessage
            {
                Type = BaMessageType.ClientCancel,
                ContentData = new ClientCancelMessage1251(read.State) { BookId = read.BookId, Msg = read.Msg, PropertyExtension = read.PropertyExtension }
            };
        }

        private class ClientCancelBody
        {
            [PropertyIndex]
            public byte State { get; set; }

            [PropertyIndex(Index = 1)]
            public string BookId { get; set; }

            [PropertyIndex(Index = 2)]
            public string Msg { get; set; }

            [PropertyIndex(Index = 3)]
            public string PropertyExtension { get; set; }
        }

        private static int IndexOfHeader(byte[] buffer)
        {
            var header = BaMessage.MessageHeader;
            for (var i = 0; i + header.Length <= buffer.Length; i++)
            {
                var found = true;
                for (var j = 0; j < header.Length && found; j++)
                {
                    found = buffer[i + j] == header[j];
                }

                if (found)
                {
                    return i;
                }
            }

            return -1;
        }

        public void Send(object content)
        {
            if (!IsOpen)
            {
                return;
            }

            var message = new BaMessage(content);
            try
            {
                var frame = message.Packetize(Interlocked.Increment(ref _sequence));
                lock (_sendLock)
                {
                    _stream.Write(frame, 0, frame.Length);
                    _stream.Flush();
                }

                if (message.Type != BaMessageType.AckPing)
                {
                    _server.Log($"TCP -> {(int)message.Type} {content.GetType().Name} {JsonConvert.SerializeObject(content)}");
                }
            }
            catch (Exception e)
            {
                _server.Log($"TCP send {message.Type}: {e.Message}");
                IsOpen = false;
            }
        }

        private void Handle(BaMessage message)
        {
            if (message.Type != BaMessageType.Ping)
            {
                _server.Log($"TCP <- {(int)message.Type} {JsonConvert.SerializeObject(message.ContentData)}");
            }

            var state = _server.State;
            switch (message.ContentData)
            {
                case LoginMessage1201 login:
                    var account = state.FindAccount(login.Phone);
                    var ok = account != null && (string.IsNullOrEmpty(account.Password) || account.Password == login.Password);
                    if (ok)
                    {
                        Phone = account.Phone;
                        SessionKey = NewSessionKey();
                    }

                    Send(new AckLoginMessage2101
                    {
                        LoginStatus = ok ? LoginOk : (byte)0,
                        SessionKey = ok ? SessionKey : BinaryLibrary.Empty,
                        ServerVersion = 1
                    });
                    break;
                case ReloginMessage1252 relogin:
                    Relogin(relogin);
                    break;
                case InitBookMessage1209 init:
                    if (Phone == null)
                    {
                        Send(new AckInitBookMessage2102 { InitBookStatus = false, Msg = "Chưa đăng nhập" });
                        break;
                    }

                    var trip = state.NewTrip(_server, Phone, init);
                    trip.Attach(this);
                    _server.OrderBooked(trip, init);
                    Send(new AckInitBookMessage2102
                    {
                        InitBookStatus = true,
                        BookId = trip.BookId,
                        TimeOutSeconds = (short)Math.Max(30, _server.StepDelay * 20 / 1000),
                        BillCode = trip.BillCode,
                        ShippingMark = init.IsOrderTrip ? "DH" + trip.BookId.Substring(2) : null
                    });
                    trip.Begin();
                    break;
                case PingMessage1205 ping:
                    Send(new AckPingMessage2109 { ServerStep = true });
                    break;
                case ClientCancelMessage1251 cancel:
                    state.CurrentTrip(Phone, cancel.BookId)?.ClientCancel(cancel);
                    Send(new AckClientCancelMessage2114());
                    break;
                case CatchCarMessage1203 caught:
                    state.CurrentTrip(Phone, null)?.Caught(caught.State);
                    break;
                case DriverMissedMessage1254 _:
                    state.CurrentTrip(Phone, null)?.DriverMissed();
                    Send(new AckDriverMissedMessage2154 { Status = true });
                    break;
                default:
                    break;
            }
        }

        private void Relogin(ReloginMessage1252 relogin)
        {
            var account = _server.State.FindAccount(relogin.Phone);
            if (account == null || (!string.IsNullOrEmpty(account.Password) && account.Password != relogin.Password))
            {
                Send(new AckReloginMessage2108 { Success = false, SessionKey = Encoding.UTF8.GetBytes("WrongPass") });
                return;
            }

            Phone = account.Phone;
            SessionKey = NewSessionKey();
            var trip = _server.State.CurrentTrip(Phone, relogin.BookId, true);
            trip?.Attach(this);
            Send(new AckReloginMessage2108
            {
                Success = true,
                SessionKey = SessionKey,
                TripInfo = trip == null ? null : JsonConvert.SerializeObject(trip.ReloginInfo())
            });
        }

        private static byte[] NewSessionKey()
        {
            var key = new byte[16];
            Random.Shared.NextBytes(key);
            return key;
        }
    }
}
