/*
 * Moves bytes from the TCP connection into a buffer that is split into frames.
 * ReceiverWorkerThread runs a background loop that reads from the TcpManager current at Start and
 * appends each chunk to ReadBuffer. A generation counter, bumped by Start and Stop, makes an old
 * loop drop its data and errors once it wakes. A consumer calls ReceiveBuffer.GetBuffer and then
 * Reset to take one piece at a time.
 */
using System;
using System.IO;
using System.Threading;

namespace Shared.Connect.Tcp
{
    /// <summary>
    /// Reads the current TCP connection into ReadBuffer on its own thread; a failure is kept in Exception.
    /// </summary>
    public class ReceiverWorkerThread
    {
        private const int ChunkSize = 8192;

        private Thread _thread;
        private volatile bool _running;
        /// <summary>
        /// Each Start and Stop increments it; a loop keeps running and writing only while the value
        /// equals the one it was started with.
        /// </summary>
        private int _generation;

        public ReceiveBuffer ReadBuffer { get; } = new ReceiveBuffer();

        public Exception Exception { get; set; }

        public bool IsAlive => _running && _thread?.IsAlive == true;

        public void Start()
        {
            Exception = null;
            var generation = Interlocked.Increment(ref _generation);
            // The connection is captured here, so a later ConnectionManager.NewTcp is not seen
            // until Start is called again.
            var tcp = ConnectionManager.Get();
            _running = true;
            _thread = new Thread(() => Run(tcp, generation)) { IsBackground = true, Name = "ReceiverWorkerThread" };
            _thread.Start();
        }

        public void Stop()
        {
            _running = false;
            // Does not interrupt a Read in progress; the old loop ends when Read returns or
            // throws, and the generation check discards what it got.
            Interlocked.Increment(ref _generation);
        }

        private void Run(TcpManager tcp, int generation)
        {
            var chunk = new byte[ChunkSize];
            while (Volatile.Read(ref _generation) == generation)
            {
                try
                {
                    var count = tcp.Read(chunk);
                    if (count <= 0)
                    {
                        // A read of zero bytes means the peer closed; throwing here ends the loop
                        // through the catch and sets Exception.
                        throw new IOException("TCP closed by the server");
                    }

                    if (Volatile.Read(ref _generation) == generation)
                    {
                        ReadBuffer.Append(chunk, count);
                    }
                }
                catch (Exception e)
                {
                    if (Volatile.Read(ref _generation) == generation)
                    {
                        // Wrapped so callers see an IOException whatever the cause.
                        Exception = e is IOException ? e : new IOException(e.Message, e);
                    }

                    return;
                }
            }
        }
    }

    /// <summary>
    /// Bytes received and not yet handed on. GetBuffer gives one whole frame at a time when the bytes start with one
    /// (ReceivedMessage would handle several frames of one read last-first), else the bytes up to the next frame;
    /// Reset after GetBuffer drops only what GetBuffer gave.
    /// </summary>
    public class ReceiveBuffer
    {
        private readonly object _lock = new object();
        private byte[] _bytes = new byte[0];
        /// <summary>
        /// -1 means no GetBuffer since the last Reset.
        /// </summary>
        private int _taken = -1;

        public void Append(byte[] bytes, int count)
        {
            lock (_lock)
            {
                // Every append copies the whole pending buffer into a new array.
                var result = new byte[_bytes.Length + count];
                Array.Copy(_bytes, result, _bytes.Length);
                Array.Copy(bytes, 0, result, _bytes.Length, count);
                _bytes = result;
            }
        }

        public int GetOffset()
        {
            lock (_lock)
            {
                return _bytes.Length;
            }
        }

        public byte[] GetBuffer()
        {
            lock (_lock)
            {
                _taken = FrameEnd(_bytes);
                var result = new byte[_taken];
                Array.Copy(_bytes, result, _taken);
                return result;
            }
        }

        private static int FrameEnd(byte[] bytes)
        {
            if (IsHeaderAt(bytes, 0))
            {
                if (bytes.Length < BaMessage.HeaderLength) return bytes.Length;
                var length = SerializeByte.BinaryLibrary.GetInt32(bytes, BaMessage.LengthOffset);
                // e.g. body length 10 makes a frame of 34 bytes; with only 30 buffered, all 30 are
                // handed out.
                var total = BaMessage.MinLength + length;
                return length >= 0 && total <= bytes.Length ? total : bytes.Length;
            }

            for (var i = 1; i < bytes.Length; i++)
            {
                // Bytes before a header are given out alone: three stray bytes followed by a
                // header gives 3.
                if (IsHeaderAt(bytes, i)) return i;
            }

            return bytes.Length;
        }

        private static bool IsHeaderAt(byte[] bytes, int index)
        {
            var header = BaMessage.MessageHeader;
            if (index + header.Length > bytes.Length) return false;
            for (var i = 0; i < header.Length; i++)
            {
                if (bytes[index + i] != header[i]) return false;
            }

            return true;
        }

        public void Reset()
        {
            lock (_lock)
            {
                // Drops only the bytes GetBuffer gave, so bytes appended since then stay; a Reset
                // with no GetBuffer before it clears everything.
                if (_taken >= 0 && _taken <= _bytes.Length)
                {
                    var rest = new byte[_bytes.Length - _taken];
                    Array.Copy(_bytes, _taken, rest, 0, rest.Length);
                    _bytes = rest;
                }
                else
                {
                    _bytes = new byte[0];
                }

                _taken = -1;
            }
        }
    }
}
