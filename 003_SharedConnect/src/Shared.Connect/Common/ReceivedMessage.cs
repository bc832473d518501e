/*
 * Reassembles framed binary messages from a byte stream whose chunks may split or merge frames.
 * Received appends each chunk to TmpBuffer, and Split cuts the buffer at each occurrence of the
 * header bytes given to the constructor. IsChecksum accepts a piece once it reaches the subclass's
 * minimum length plus its data length and its last byte equals the sum of the others. Accepted
 * pieces go to OnUnpacketize, and a piece that is still too short stays buffered for the next
 * call.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;

namespace Shared.Connect.Common
{
    public abstract class ReceivedMessage
    {
        /// <summary>
        /// Unconsumed bytes carried between Received calls; null when nothing is pending.
        /// </summary>
        protected byte[] TmpBuffer;
        private readonly byte[] _prefixMessageHeader;
        private readonly int _prefixHeaderLength;

        protected ReceivedMessage(byte[] messageHeader)
        {
            _prefixMessageHeader = messageHeader;
            _prefixHeaderLength = _prefixMessageHeader.Length;
        }

        public abstract object OnUnpacketize(byte[] bs);

        public abstract void OnChecksumError(byte[] bs);

        public abstract int GetMinMessageLength();

        public abstract int GetDataLength(byte[] pk);

        /// <summary>
        /// Pieces that are long enough but fail the checksum are dropped after OnChecksumError. Of
        /// the short pieces, only the last one enumerated is kept. When the buffer holds no header
        /// at all, it is kept whole and rescanned next time. Bytes before the first header are
        /// lost.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Received(byte[] bs)
        {
            if (bs == null || bs.Length == 0)
            {
                return;
            }

            AppendByte(bs);
            var buffers = Split(TmpBuffer);
            if (buffers == null)
            {
                return;
            }

            byte[] bRes = null;
            foreach (var b in buffers)
            {
                if (IsChecksum(b))
                {
                    OnUnpacketize(b);
                    continue;
                }

                if (b.Length >= GetMinMessageLength() && b.Length >= GetDataLength(b) + GetMinMessageLength())
                {
                    continue;
                }

                bRes = b;
            }

            TmpBuffer = bRes;
        }

        /// <summary>
        /// The last byte must equal the low eight bits of the sum of all earlier bytes. For
        /// example, 0xF0 and 0x20 sum to 0x110, so the checksum byte must be 0x10.
        /// </summary>
        public bool IsChecksum(byte[] bs)
        {
            if (bs == null)
            {
                return false;
            }

            var min = GetMinMessageLength();
            var msgLength = bs.Length;
            if (msgLength < min)
            {
                return false;
            }

            if (msgLength < (GetDataLength(bs) + min))
            {
                return false;
            }

            var sumData = 0;
            var checksum = bs[msgLength - 1] & 0xff;
            for (var i = 0; i < msgLength - 1; i++)
            {
                sumData += bs[i] & 0xff;
            }

            sumData &= 0xff;
            var res = checksum == sumData;
            if (checksum != sumData)
            {
                OnChecksumError(bs);
            }

            return res;
        }

        /// <summary>
        /// The first chunk is stored without copying; later chunks are concatenated into a new
        /// array.
        /// </summary>
        protected void AppendByte(byte[] bs)
        {
            if (TmpBuffer == null || TmpBuffer.Length == 0)
            {
                TmpBuffer = bs;
                return;
            }

            var bRes = new byte[TmpBuffer.Length + bs.Length];
            Array.Copy(TmpBuffer, 0, bRes, 0, TmpBuffer.Length);
            Array.Copy(bs, 0, bRes, TmpBuffer.Length, bs.Length);
            TmpBuffer = bRes;
        }

        /// <summary>
        /// With a two-byte header H1 H2, the data H1 H2 a b H1 H2 c gives pieces [H1 H2 a b] and
        /// [H1 H2 c]. Returns null when no header is found.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public ConcurrentBag<byte[]> Split(byte[] data)
        {
            ConcurrentBag<byte[]> xArmList = null;
            var from = 0;
            while (true)
            {
                var indexOne = IndexHeader(data, from);
                if (indexOne < 0)
                {
                    break;
                }

                xArmList ??= new ConcurrentBag<byte[]>();
                var indexTwo = IndexHeader(data, indexOne + _prefixHeaderLength);
                if (indexTwo == -1)
                {
                    var length = data.Length - indexOne;
                    var temp = new byte[length];
                    Array.Copy(data, indexOne, temp, 0, length);
                    xArmList.Add(temp);
                    break;
                }

                if (indexTwo > 0)
                {
                    var length = indexTwo - indexOne;
                    var temp = new byte[length];
                    Array.Copy(data, indexOne, temp, 0, length);
                    xArmList.Add(temp);
                }

                if (indexTwo < indexOne)
                {
                    break;
                }

                from = indexTwo;
            }

            return xArmList;
        }

        /// <summary>
        /// Data no longer than the header returns -1. A match requires the first header byte and
        /// enough remaining bytes for the full header, then compares the rest.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public int IndexHeader(byte[] bytes, int startIndex)
        {
            if (_prefixHeaderLength > bytes.Length - 1)
            {
                return -1;
            }

            for (var i = startIndex; i < bytes.Length; i++)
            {
                if (_prefixMessageHeader[0] != (bytes[i] & 0xff) || bytes.Length - i < _prefixHeaderLength)
                {
                    continue;
                }

                var flagHeader = true;
                for (var j = 1; j < _prefixHeaderLength; j++)
                {
                    if ((bytes[i + j] & 0xff) == _prefixMessageHeader[j])
                    {
                        continue;
                    }

                    flagHeader = false;
                    break;
                }

                if (flagHeader)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Discards any partial frame, so the next Received starts from an empty buffer.
        /// </summary>
        public void ClearBuffer()
        {
            TmpBuffer = null;
        }
    }
}
