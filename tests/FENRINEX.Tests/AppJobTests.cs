using System.Collections.Generic;
using FENRINEX.Host;
using Shared.Business.Components.LoadApp;
using Shared.Business.PartnerComponents.WeldeMex.Register;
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

        [Fact]
        public void StartSyncsWithTheServerAndAFreshInstallReachesSignIn()
        {
            var server = _fixture.Server;
            var calls = new List<string>();
            server.Log = line => { lock (calls) calls.Add(line); };
            var shown = new List<Page>();
            var host = new AppHost();
            host.PageShown += shown.Add;

            host.Start($"127.0.0.1:{server.HttpPort}:{server.TcpPort}");
            TestEnvironment.Until(() => PlatformHost.VisiblePage is SignInJalbeTorPage, "the sign-in page");

            Assert.Contains(shown, page => page is LoadScreenPage);
            lock (calls)
            {
                Assert.Contains(calls, line => line.StartsWith("HTTP SyncDataV7"));
            }
        }
    }
}
