/*
 * Starts the app as a fresh install, through the load screen and its sync calls, signs in with the
 * server's one-time code, and books a highlight from the position the host supplies. It then
 * starts a new host on the same server, which must open straight on the dashboard because the
 * signed-in user is kept. The server's log and the pages shown are both collected for the
 * assertions.
 */
using System.Collections.Generic;
using System.Linq;
using FENRINEX.Host;
using Shared.Business.Components.LoadApp;
using Shared.Business.Components.Register;
using Shared.Business.PartnerComponents.WeldeMex.Dashboard;
using Shared.Business.PartnerComponents.WeldeMex.Register;
using Shared.Business.Storage;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

namespace FENRINEX.Tests
{
    // The jobs, run through the app as the host example starts it.
    [Collection(ServerCollection.Name)]
    public class AppJobTests
    {
        private readonly ServerFixture _fixture;

        public AppJobTests(ServerFixture fixture)
        {
            _fixture = fixture;
        }

        // Start on a fresh install, sign in by phone and one-time code, then start again signed in.
        [Fact]
        public void StartSignInByCodeAndStartAgainSignedIn()
        {
            var server = _fixture.Server;
            var calls = new List<string>();
            // Collects every server log line for this test. The lock guards the list against
            // writes from the server's threads.
            server.Log = line => { lock (calls) calls.Add(line); };
            const string phone = "0901234567";
            server.State.GetOrAddAccount(phone).Name = "Lan";
            var shown = new List<Page>();
            Xamarin.Essentials.Geolocation.SetLocation(0, 0); // no position until the host gives one
            var host = new AppHost { Position = "21.0245,105.8570" }; // as --position or FENRINEX_POSITION gives it
            // Records every page the host shows, including the short-lived load screen.
            host.PageShown += shown.Add;
            var address = $"127.0.0.1:{server.HttpPort}:{server.TcpPort}";

            host.Start(address);
            TestEnvironment.Until(() => PlatformHost.VisiblePage is SignInJalbeTorPage, "the sign-in page");
            // The load screen must have been shown on the way to sign-in.
            Assert.Contains(shown, page => page is LoadScreenPage);
            // Each of these sync calls must have been made before sign-in appears.
            lock (calls)
            {
                Assert.Contains(calls, line => line.StartsWith("HTTP CustomerSyncDomainV2"));
                Assert.Contains(calls, line => line.StartsWith("HTTP VersionRalririxAppUpsert"));
                Assert.Contains(calls, line => line.StartsWith("HTTP SyncDataV7"));
            }

            var signIn = TestEnvironment.ViewModel<SignInPageViewModel>();
            signIn.PhoneNumber.Text = phone;
            signIn.DoSignInCommand.Execute(null);
            TestEnvironment.Until(() => TestEnvironment.ViewModel<ValidateSmsV2ViewModel>() != null, "the code page");

            var validate = TestEnvironment.ViewModel<ValidateSmsV2ViewModel>();
            // The code the server issued for this phone is typed one character per entry box.
            var code = server.LastCode(phone);
            for (var i = 0; i < code.Length; i++)
            {
                validate.Entries[i].Text = code[i].ToString();
            }
            validate.VerifyByPhoneCommand.Execute(null);
            TestEnvironment.Until(() => PlatformHost.VisiblePage is HomeDashboardSfTabPageJalbeTor, "the dashboard");
            // A highlight books from the device's position.
            var dashboard = TestEnvironment.Tree(PlatformHost.VisiblePage).Select(e => e.BindingContext).OfType<DashboardTabViewJalbeTorViewModel>().First();
            TestEnvironment.Until(() => dashboard.HighLightPlaces.DataSet.Count > 0, "the highlights");
            dashboard.HighLightPlaces.TapCommand.Execute(dashboard.HighLightPlaces.DataSet.First());
            // A latitude of 21.0245 rather than 0 shows that the pick-up came from the host's
            // Position.
            TestEnvironment.Until(() => SessionStore.ActiveBooked.SrcAddress?.FormattedAddress != null && SessionStore.ActiveBooked.SrcAddress.Lat == 21.0245f, "the pick-up at the device's position");
            // Clears the booking, so the second start opens the dashboard without it.
            SessionStore.ActiveBooked.ResetWhenFinishBooking();

            // A new host with no Position, on the same server, while the user stays stored.
            new AppHost().Start(address);
            TestEnvironment.Until(() => PlatformHost.VisiblePage is HomeDashboardSfTabPageJalbeTor, "the dashboard on the second start");
        }
    }
}
