/*
 * Tests the app's TCP layer: frames built by BaMessage.Packetize and read back by
 * BaMessage.Convert, how a received byte stream is cut into frames, and a whole booking exchange
 * with the test server over WorkerThreadTcp. Inbox is the receiver in every test. It takes raw
 * bytes through its base class's MessageReceived and collects each decoded message in a queue,
 * which Next polls for a message with a given content type. The booking test shares the server
 * fixture, while the frame tests need no server.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Protocol.Tcp;
using Shared.Connect.SerializeByte;
using Shared.Connect.Tcp;
using Shared.Connect.Tcp.Reader;
using Shared.Connect.Tcp.Writer;
using Xunit;

namespace FENRINEX.Tests
{
    /// <summary>
    /// Receives as the app's TCP processes do (AbstractProcessedMessage), keeping what it is handed.
    /// </summary>
    internal sealed class Inbox : AbstractProcessedMessage
    {
        /// <summary>
        /// Filled by HandleReceivedMessage and read by the test thread while messages may still be
        /// arriving.
        /// </summary>
        public ConcurrentQueue<BaMessage> Messages { get; } = new ConcurrentQueue<BaMessage>();

        public override void HandleReceivedMessage(BaMessage message) => Messages.Enqueue(message);

        public T Next<T>() where T : class
        {
            T found = null;
            // Returns the first queued message whose content is a T; nothing is ever removed, so
            // asking twice for a type returns the same message.
            TestEnvironment.Until(() => (found = Messages.Select(m => m.ContentData).OfType<T>().FirstOrDefault()) != null, typeof(T).Name);
            return found;
        }
    }

    /// <summary>
    /// The booking exchange through WorkerThreadTcp and ConnectionManager against the server stand-in.
    /// </summary>
    [Collection(ServerCollection.Name)]
    public class TcpBookingTests
    {
        private readonly ServerFixture _fixture;

        public TcpBookingTests(ServerFixture fixture)
        {
            _fixture = fixture;
        }

        /// <summary>
        /// Wraps the content in a BaMessage and queues it on the shared connection.
        /// </summary>
        private static void Send(AbstractSentMessage message) => ConnectionManager.Get().Enqueue(new BaMessage(message));

        [Fact]
        public void BookingLogsInBooksGetsTheCarAndCancels()
        {
            var server = _fixture.Use();
            const string phone = "0912340002";
            var account = server.State.GetOrAddAccount(phone);
            account.Name = "Minh";
            account.Password = "pw";
            var inbox = new Inbox();
            // The worker thread connects and hands replies to this inbox; this must succeed before
            // anything is sent.
            Assert.True(WorkerThreadTcp.Instance.StartWithConnectTcp(inbox));
            try
            {
                Send(new LoginMessage1201 { Version = 1, Phone = phone, Password = "pw", OsType = 1 });
                var login = inbox.Next<AckLoginMessage2101>();
                // A successful login also carries a session key.
                Assert.Equal(1, login.LoginStatus);
                Assert.NotEmpty(login.SessionKey);

                Send(new InitBookMessage1209
                {
                    CompanyKey = 1, Phone = phone, CountCar = 1, CarType = 1, Lat = 21.0287f, Lng = 105.8523f,
                    FromAddress = new InitBookAddress { Lat = 21.0287f, Lng = 105.8523f, FormattedAddress = "Hồ Hoàn Kiếm" },
                    ToAddress = new InitBookAddress { Lat = 21.0245f, Lng = 105.8412f, FormattedAddress = "Ga Hà Nội" },
                });
                var booked = inbox.Next<AckInitBookMessage2102>();
                Assert.True(booked.InitBookStatus);
                Assert.False(string.IsNullOrEmpty(booked.BookId));

                // Two "next" commands move the server's trip on far enough for it to send the car
                // info awaited below.
                server.Command("next");
                server.Command("next");
                var car = inbox.Next<CarsInfoMessage2105>();
                Assert.Equal(booked.BookId, car.BookId);
                Assert.True(car.HasCar);
                Assert.False(string.IsNullOrEmpty(Assert.Single(car.InfoMessages).VehiclePlate));

                // The cancel reason is given to the constructor, and the booking is named by the
                // id the server returned.
                Send(new ClientCancelMessage1251(ClientCancelMessage1251.UserCancel) { BookId = booked.BookId, Msg = "Tôi đặt nhầm" });
                inbox.Next<AckClientCancelMessage2114>();
                // The server records the cancel on the trip kept under this booking id.
                Assert.Equal(TaxiServer.TripState.ClientCancelled, server.State.Trips[booked.BookId].Step);
            }
            finally
            {
                // Waiting for the work thread to stop keeps the next test from meeting a
                // connection that is still running.
                WorkerThreadTcp.Instance.KillConnection();
                TestEnvironment.Until(() => WorkerThreadTcp.Instance.GetThreadState() == System.Threading.ThreadState.Stopped, "the work thread to end");
            }
        }
    }

    /// <summary>
    /// Framing and the [PropertyIndex] serializer that every TCP message goes through.
    /// </summary>
    public class TcpFrameTests
    {
        [Fact]
        public void MessageWrittenThenReadKeepsItsValues()
        {
            var sent = new InitBookMessage1209
            {
                CompanyKey = 2, CaughtTime = 1700000000123L, Lat = 21.5f, Lng = 105.25f, Phone = "0912340003",
                FromAddress = new InitBookAddress { Lat = 21.0287f, Lng = 105.8523f, FormattedAddress = "Đinh Tiên Hoàng, Hoàn Kiếm", Name = "Hồ Gươm" },
                CountCar = 2, CarType = 3, IsReceivedCall = true, Comment = "Đón ở cổng số 2", Promotion = "CHAOBAN",
                VehiclePlates = new List<string> { "30A-271.27", "30G-358.58" }, RouteId = 7, FavComp = new List<int> { 1, 2, 9 },
                Distance = 3.25f, ChildPricesV3 = new List<VehiclePriceV3> { new VehiclePriceV3 { CarType = 1, Price = 52000, MoneySale = 5000 } },
                OtherUser = new InitBookOtherUser { IsEnable = true, Phone = "0988000111", Name = "Bà Tư" }, JsonOption = "{\"RqId\":\"a1\"}",
            };

            // The frame is built with sequence 5 and read straight back, with null as Convert's
            // second argument.
            var read = BaMessage.Convert(new BaMessage(sent).Packetize(5), null);

            Assert.Equal(BaMessageType.InitBook, read.Type);
            Assert.Equal(5, read.Sequence);
            var got = read.GetContentData<InitBookMessage1209>();
            Assert.Equal((2, 1700000000123L, 21.5f, 105.25f, "0912340003"), (got.CompanyKey, got.CaughtTime, got.Lat, got.Lng, got.Phone));
            Assert.Equal(("Đinh Tiên Hoàng, Hoàn Kiếm", "Hồ Gươm", 21.0287f), (got.FromAddress.FormattedAddress, got.FromAddress.Name, got.FromAddress.Lat));
            // CountCar comes back as a byte, so the expected value is cast to match the tuple.
            Assert.Equal(((byte)2, 3, true, "Đón ở cổng số 2", "CHAOBAN"), (got.CountCar, got.CarType, got.IsReceivedCall, got.Comment, got.Promotion));
            Assert.Equal(sent.VehiclePlates, got.VehiclePlates);
            Assert.Equal(sent.FavComp, got.FavComp);
            Assert.Equal((7, 3.25f), (got.RouteId, got.Distance));
            Assert.Equal((1, 52000, 5000), (got.ChildPricesV3.Single().CarType, got.ChildPricesV3[0].Price, got.ChildPricesV3[0].MoneySale));
            Assert.Equal((true, "0988000111", "Bà Tư"), (got.OtherUser.IsEnable, got.OtherUser.Phone, got.OtherUser.Name));
            Assert.Equal(sent.JsonOption, got.JsonOption);
        }

        [Fact]
        public void FrameWithAWrongHeaderLengthOrChecksumIsNotRead()
        {
            // An untouched frame reads back first, so each failure below comes only from the
            // changed bytes.
            var frame = new BaMessage(new CatchCarMessage1203 { State = 2 }).Packetize(1);
            Assert.Equal(2, BaMessage.Convert(frame, null).GetContentData<CatchCarMessage1203>().State);

            var badHeader = (byte[])frame.Clone();
            badHeader[0] = (byte)'X';
            Assert.Null(BaMessage.Convert(badHeader, null));

            var badLength = (byte[])frame.Clone();
            // The length field at LengthOffset is set to the frame's total length instead of the
            // value Packetize wrote, and Convert rejects it.
            Array.Copy(BinaryLibrary.Int32ToByte(frame.Length), 0, badLength, BaMessage.LengthOffset, 4);
            Assert.Null(BaMessage.Convert(badLength, null));

            var badChecksum = (byte[])frame.Clone();
            // Raising the last byte breaks the checksum.
            badChecksum[^1]++;
            var inbox = new Inbox();
            // Fed through MessageReceived, the bad frame is dropped and only the good one after it
            // is delivered.
            inbox.MessageReceived(badChecksum);
            inbox.MessageReceived(new BaMessage(new CatchCarMessage1203 { State = 1 }).Packetize(2));
            TestEnvironment.Until(() => !inbox.Messages.IsEmpty, "the good frame");
            Assert.Equal(1, Assert.Single(inbox.Messages).GetContentData<CatchCarMessage1203>().State);

            // A frame with a bad checksum read together with the first half of a good frame: the half is kept, not the bad
            // frame, so the good frame is read once its second half comes, and the bad one never.
            var next = new BaMessage(new CatchCarMessage1203 { State = 3 }).Packetize(3);
            var half = next.Length / 2;
            // The bad frame and the first half of frame 3 arrive in one read.
            inbox.MessageReceived(badChecksum.Concat(next[..half]).ToArray());
            inbox.MessageReceived(next[half..]);
            TestEnvironment.Until(() => inbox.Messages.Count == 2, "the good frame after the bad one");
            inbox.MessageReceived(frame);
            TestEnvironment.Until(() => inbox.Messages.Count == 3, "the next good frame");
            // Queue order shows frame 3 arrived before frame 2, which was fed last.
            Assert.Equal(new[] { 1, 3, 2 }, inbox.Messages.Select(m => (int)m.GetContentData<CatchCarMessage1203>().State));
        }

        [Fact]
        public void BytesOfSeveralReadsAreCutIntoWholeFrames()
        {
            // Three frames with sequences 0 to 2 and book ids FN0 to FN2, each carrying one car.
            var frames = new[] { "30A-1", "30G-2", "30E-3" }
                .Select((plate, i) => new BaMessage(new CarsInfoMessage2105
                {
                    BookId = "FN" + i, HasCar = true, InfoMessages = new List<CarInfoModel> { new CarInfoModel { VehiclePlate = plate, DriverName = "Tài xế " + i } }
                }).Packetize(i))
                .ToArray();
            var stream = frames.SelectMany(f => f).ToArray();
            // The cut falls halfway through the third frame, so the first read holds two whole
            // frames and part of the third.
            var cut = frames[0].Length + frames[1].Length + frames[2].Length / 2;

            var inbox = new Inbox();
            inbox.MessageReceived(stream[..cut]);
            inbox.MessageReceived(stream[cut..]);

            TestEnvironment.Until(() => inbox.Messages.Count == 3, "three frames");
            // Ordered by book id, so the check does not depend on delivery order.
            var cars = inbox.Messages.Select(m => m.GetContentData<CarsInfoMessage2105>()).OrderBy(c => c.BookId).ToList();
            Assert.Equal(new[] { "30A-1", "30G-2", "30E-3" }, cars.Select(c => c.InfoMessages.Single().VehiclePlate));
            // The driver name in the frame split across the two reads comes through whole.
            Assert.Equal("Tài xế 2", cars[2].InfoMessages[0].DriverName);
        }
    }
}
