/*
 * Builds and parses single TCP frames. Packetize stamps Sequence and Time on the instance and
 * serializes ContentData unless it is already a byte array. It then lays the fields at the offset
 * constants and appends the checksum. Convert checks the header and length, reads the same offsets
 * back and deserializes the body into the class its BaMessageType names. The Callback is copied
 * from an AbstractSentMessage when sending and supplied by the caller when receiving.
 */
using System;
using System.Linq;
using Shared.Connect.Constant;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp
{
    /// <summary>
    /// One TCP message: a frame of
    /// [0..3] MessageHeader "BAMS", [4..5] type (int16), [6..13] time (int64, Unix seconds), [14] CipherType,
    /// [15..18] sequence (int32), [19..22] body length N (int32), [23..23+N) body, [23+N] checksum
    /// (sum of all bytes before it, low 8 bits). Numbers little-endian; the body is the binary form
    /// (SerializeLibrary) of the class that BaMessageType names.
    /// </summary>
    public class BaMessage
    {
        public static readonly byte[] MessageHeader = { 0x42, 0x41, 0x4D, 0x53 };

        public const int TypeOffset = 4;
        public const int TimeOffset = 6;
        public const int CipherOffset = 14;
        public const int SequenceOffset = 15;
        public const int LengthOffset = 19;
        /// <summary>
        /// 4 header + 2 type + 8 time + 1 cipher + 4 sequence + 4 length = 23.
        /// </summary>
        public const int HeaderLength = 23;

        /// <summary>
        /// Smallest frame: header and checksum, empty body.
        /// </summary>
        public const int MinLength = HeaderLength + 1;

        public BaMessageType Type { get; set; } = BaMessageType.Unknown;

        public long Time { get; set; }

        public int Sequence { get; set; }

        public object ContentData { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        public Action<CallbackType, BaMessage> Callback { get; set; }

        public BaMessage()
        {
        }

        public BaMessage(object contentData)
        {
            ContentData = contentData;
            // A body that is an AbstractMessage names its own type; any other class is looked up
            // in the BaMessageType table, and a null body stays Unknown.
            Type = contentData is AbstractMessage message
                ? message.GetMessageType()
                : contentData == null ? BaMessageType.Unknown : BaMessageTypeExtender.FromClassType(contentData.GetType());
            if (contentData is Writer.AbstractSentMessage sent)
            {
                Callback = sent.Callback;
            }
        }

        public T GetContentData<T>()
        {
            // Answers default rather than throwing when the body is of another class, e.g. the raw
            // bytes Convert keeps for a type that has no class.
            return ContentData is T data ? data : default;
        }

        public byte[] Packetize(int sequence = 0)
        {
            Sequence = sequence;
            Time = DateTimeOffset.Now.ToUnixTimeSeconds();

            // A null ContentData reaches the Serialize extension, which returns the empty array,
            // giving a 24-byte frame with body length 0.
            var body = ContentData as byte[] ?? ContentData.Serialize();
            var frame = new byte[MinLength + body.Length];
            Array.Copy(MessageHeader, frame, MessageHeader.Length);
            Array.Copy(BinaryLibrary.GetBytesFromShort((short)Type), 0, frame, TypeOffset, 2);
            Array.Copy(BinaryLibrary.Int64ToByte(Time), 0, frame, TimeOffset, 8);
            // Only the cipher byte comes from the type table; the body bytes are copied unchanged.
            frame[CipherOffset] = (byte)Type.GetCipherType();
            Array.Copy(BinaryLibrary.Int32ToByte(sequence), 0, frame, SequenceOffset, 4);
            Array.Copy(BinaryLibrary.Int32ToByte(body.Length), 0, frame, LengthOffset, 4);
            Array.Copy(body, 0, frame, HeaderLength, body.Length);
            var sum = 0;
            for (var i = 0; i < frame.Length - 1; i++)
            {
                sum += frame[i];
            }

            // Keeps the low 8 bits; e.g. a byte sum of 0x1F3 stores 0xF3.
            frame[frame.Length - 1] = (byte)(sum & 0xff);
            return frame;
        }

        /// <summary>
        /// Reads one whole frame (as split by ReceivedMessage); null when it is not one.
        /// </summary>
        public static BaMessage Convert(byte[] frame, Action<CallbackType, BaMessage> callback)
        {
            if (frame == null || frame.Length < MinLength || !frame.Take(MessageHeader.Length).SequenceEqual(MessageHeader))
            {
                return null;
            }

            var length = BinaryLibrary.GetInt32(frame, LengthOffset);
            // Needs at least one byte after the body for the checksum: a body length of 5 needs a
            // frame of 29 bytes or more.
            if (length < 0 || HeaderLength + length >= frame.Length)
            {
                return null;
            }

            var type = (BaMessageType)BinaryLibrary.GetShort(frame, TypeOffset);
            var body = new byte[length];
            Array.Copy(frame, HeaderLength, body, 0, length);
            // A type with no class in the table keeps the raw body bytes as ContentData.
            var classType = type.GetClassType();
            return new BaMessage
            {
                Type = type,
                Time = BinaryLibrary.GetLong(frame, TimeOffset),
                Sequence = BinaryLibrary.GetInt32(frame, SequenceOffset),
                ContentData = classType == null ? body : body.Deserialize(classType),
                Callback = callback
            };
        }
    }
}
