/*
 * Drives the app's HTTP controllers against the test server shared by the ServerFixture
 * collection. It checks four things: sign-in by phone with a one-time code, prices that follow
 * trip distance, an encrypted config answer read back as data, and the error codes that failures
 * carry. Call turns the callback chain the view models use into a blocking helper that gathers
 * result, error code and message into an Outcome. The price and config tests instead await Post
 * and read IsError and Data. Each test starts with _fixture.Use(), which returns the server whose
 * State the test seeds or reads.
 */
using System.Threading.Tasks;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.Account;
using Shared.Connect.Controller.Account.Model;
using Shared.Connect.Controller.ApiConfig;
using Shared.Connect.Controller.OrderTrip;
using Shared.Core.Model.LatLong;
using ValidateCode = Shared.Connect.Constant.ValidateCode;
using Xunit;

namespace FENRINEX.Tests
{
    /// <summary>
    /// The app's HTTP controllers against the server stand-in: sign-in, price, and how failures reach OnError.
    /// </summary>
    [Collection(ServerCollection.Name)]
    public class HttpTests
    {
        private readonly ServerFixture _fixture;

        public HttpTests(ServerFixture fixture)
        {
            _fixture = fixture;
        }

        /// <summary>
        /// Holds what the callbacks saw. T is a class, so Result stays null when OnComplete never
        /// runs, and Error stays null when OnError never runs.
        /// </summary>
        private sealed class Outcome<T>
        {
            public T Result;
            public ErrorCode? Error;
            public string Message;
        }

        /// <summary>
        /// Runs the controller the way the view models do: OnError, OnFinish, OnComplete on the main thread.
        /// </summary>
        private static Outcome<T> Call<TRequest, T>(HttpJsonAction<TRequest, T> action, TRequest request)
            where TRequest : class, new() where T : class, new()
        {
            var outcome = new Outcome<T>();
            var finished = false;
            // OnError keeps the code and the response message, or null when there is no response.
            // OnFinish raises the flag, and OnComplete stores the result.
            var task = action.OnSubscribe(request)
                .OnError((code, response) =>
                {
                    outcome.Error = code;
                    outcome.Message = response?.Message;
                })
                .OnFinish(() => finished = true)
                .OnComplete(result => outcome.Result = result);
            // Waits for both the finish flag and the finished task, so the outcome is read only
            // after both have happened. The type name labels the wait.
            TestEnvironment.Until(() => finished && task.IsCompleted, typeof(T).Name);
            return outcome;
        }

        [Fact]
        public void SignInByPhoneSendsACodeAndOnlyThatCodeValidates()
        {
            var server = _fixture.Use();
            const string phone = "0912340001";
            // Seeds an account for the phone with a name, so the login reports Registered and the
            // right code returns that name.
            server.State.GetOrAddAccount(phone).Name = "Lan";

            var login = Call(new CustLoginV4Controller(), new CustLoginV4Request { Phone = phone });
            Assert.Null(login.Error);
            Assert.Equal(RegisterCode.Registered, login.Result.Code);
            // Reads back the code the server issued for this phone during the login above.
            var code = server.LastCode(phone);
            Assert.NotNull(code);

            // Every validation reuses the RandomKey from the same login answer; only VerifyCode
            // changes between calls.
            ValidateV2Response Validate(string verifyCode) => Call(new ValidateV2Controller(), new ValidateV2Request
            {
                Phone = phone, VerifyCode = verifyCode, NaCode = "84", Password = "secret", RandomKey = login.Result.RandomKey
            }).Result;

            // Picks a code that cannot match the issued one. If the server issued "0000" it sends
            // "1111", otherwise "0000".
            var wrong = Validate(code == "0000" ? "1111" : "0000");
            // A wrong code must give neither the plain success code nor ResultHaveCert.
            Assert.NotEqual(ValidateCode.ResultOk, wrong.Code);
            Assert.NotEqual(ValidateCode.ResultHaveCert, wrong.Code);

            var right = Validate(code);
            Assert.Equal(ValidateCode.ResultOk, right.Code);
            Assert.Equal("Lan", right.Name);
        }

        [Fact]
        public void AnUnknownPhoneIsSentToSignUp()
        {
            _fixture.Use();
            // No seeded account holds this phone, so the login must answer PhoneNotRegister
            // instead of an error.
            var login = Call(new CustLoginV4Controller(), new CustLoginV4Request { Phone = "0912340999" });
            Assert.Equal(RegisterCode.PhoneNotRegister, login.Result.Code);
        }

        [Fact]
        public async Task PriceFollowsTheDistanceOfTheRequestPoints()
        {
            _fixture.Use();

            // The app asks V6 once the server's API version enables it (BookingUtils.GetPriceAndSaleOffCode).
            async Task<CheckPriceAndSaleOffCodeResponseV5> Price(double toLat, double toLng)
            {
                // All trips start from the same point and differ only in the end coordinate. A
                // failed answer fails the test with the server's message.
                var response = await new CheckPriceAndSaleOffCodeV6Controller().Post(new CheckPriceAndSaleOffCodeRequestV5
                {
                    CompanyId = 1, CarTypeId = 1, RouterId = 1,
                    FromCoordinate = new LatLngFloat5Dot(21.0287, 105.8523),
                    ToCoordinate = new LatLngFloat5Dot(toLat, toLng),
                });
                Assert.False(response.IsError(), response.Message);
                return response.Data;
            }

            var near = await Price(21.0242, 105.8575);
            var far = await Price(21.2187, 105.8042);

            // The near end point lies close to the start and the far one much further away, hence
            // the two Distance ranges.
            Assert.InRange(near.Distance, 600, 800);
            Assert.InRange(far.Distance, 20000, 23000);
            Assert.True(far.Price > near.Price, $"{far.Price} > {near.Price}");
            Assert.NotEmpty(near.ChildPrices);
            // Each far child price must beat the near child price of the same CarType. The near
            // list must therefore hold every car type the far list has, or Find gives null and the
            // lambda throws.
            Assert.All(far.ChildPrices, p => Assert.True(p.Price > near.ChildPrices.Find(n => n.CarType == p.CarType).Price));
        }

        [Fact]
        public async Task AnEncryptedAnswerIsDecryptedIntoItsData()
        {
            var server = _fixture.Use();
            // The answer comes back already turned into Data. Its Value must equal the phone of
            // the first company in the server state.
            var response = await new GetConfigParamV2Controller().Post(new GetConfigParamRequest { KeyConfig = "FEEDBACK_HOTLINE" });
            Assert.False(response.IsError(), response.Message);
            Assert.Equal(server.State.Companies[0].Phone, response.Data.Value);
        }

        [Fact]
        public void FailuresReachOnErrorWithTheirCode()
        {
            var server = _fixture.Use();

            // A two-digit phone is refused with InvalidData and the server's message. OnComplete
            // never runs, so Result stays null.
            var refused = Call(new RegisterV5Controller(), new RegisterV5Request { Phone = "12" });
            Assert.Equal(ErrorCode.InvalidData, refused.Error);
            Assert.Equal("Số điện thoại không hợp lệ", refused.Message);
            Assert.Null(refused.Result);

            // The server does not serve the V4 price call, so the controller reports
            // ApiNotFound404.
            var notServed = Call(new CheckPriceAndSaleOffCodeV4Controller(), new CheckPriceAndSaleOffCodeRequestV4());
            Assert.Equal(ErrorCode.ApiNotFound404, notServed.Error);

            var closed = new CustLoginV4Controller();
            // Points this controller at a port from FreePort, with no server on it. The call must
            // fail with ConnectionRefused and a non-blank message.
            closed.SetUrl("http://127.0.0.1:" + TaxiServer.Server.FreePort());
            var noServer = Call(closed, new CustLoginV4Request { Phone = "0912340001" });
            Assert.Equal(ErrorCode.ConnectionRefused, noServer.Error);
            Assert.False(string.IsNullOrWhiteSpace(noServer.Message));
        }
    }
}
