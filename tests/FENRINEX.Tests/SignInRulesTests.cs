/*
 * Runs the app's start and sign-in against the test server and checks what the user sees and which
 * calls reach the server. The sign-in test records the server's log lines to tell which HTTP
 * methods were called, and shortens the code wait through the ACCOUNT setting. It removes a stored
 * user first so that the sign-in page appears. Its finally restores the setting, the log and a
 * normal start. The start test points the app at a free port with no stored host, so nothing
 * answers, and the clock test checks the offset CoreStore keeps between server and device seconds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENRINEX.Host;
using Rg.Plugins.Popup.Services;
using Shared.Business.Components.Account;
using Shared.Business.Components.LoadApp;
using Shared.Business.Components.Register;
using Shared.Business.PartnerComponents.WeldeMex.Dashboard;
using Shared.Business.PartnerComponents.WeldeMex.Register;
using Shared.Business.Storage;
using Shared.Business.Storage.Dao;
using Shared.Core;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;
using static FENRINEX.Tests.TestEnvironment;

namespace FENRINEX.Tests
{
    // The rules and error paths of the start and the sign-in, through the app.
    [Collection(ServerCollection.Name)]
    public class SignInRulesTests
    {
        private readonly ServerFixture _fixture;

        public SignInRulesTests(ServerFixture fixture)
        {
            _fixture = fixture;
        }

        /// <summary>
        /// The host string the app starts with: address, HTTP port, then TCP port.
        /// </summary>
        private static string Address(TaxiServer.Server server) => $"127.0.0.1:{server.HttpPort}:{server.TcpPort}";

        /// <summary>
        /// Looks in the recorded lines for the one the server writes as "HTTP " followed by the
        /// method name.
        /// </summary>
        private static bool Called(List<string> calls, string method) => Logged(calls, "HTTP " + method);

        /// <summary>
        /// One digit goes into each entry, then the code is submitted; a code longer than Entries
        /// would throw.
        /// </summary>
        private static void EnterCode(ValidateSmsV2ViewModel validate, string code)
        {
            for (var i = 0; i < code.Length; i++)
            {
                validate.Entries[i].Text = code[i].ToString();
            }
            validate.VerifyByPhoneCommand.Execute(null);
        }

        // A phone the rules refuse never reaches the server; a pasted 84 number becomes 0...; a wrong code keeps the
        // user on the code page; once the wait (the server's ACCOUNT waitSmsTime) is over the page offers to resend,
        // the resend restarts the count-down with a new code, and the resent code signs in.
        [Fact]
        public void SignInRefusesABadPhoneAndAWrongCodeAndResendsTheCode()
        {
            var server = _fixture.Server;
            var calls = new List<string>();
            // The server writes the log from its own threads, so adding to the list and reading it
            // both lock it.
            server.Log = line => { lock (calls) calls.Add(line); };
            // A wait of 2 lets the resend offer appear within the test's waits.
            server.Settings["ACCOUNT"] = ("{\"waitSmsTime\":2}", "Json");
            try
            {
                new AppHost().Start(Address(server));
                Until(() => PlatformHost.VisiblePage is SignInJalbeTorPage or HomeDashboardSfTabPageJalbeTor, "the first page");
                // A user stored by an earlier test goes straight to the dashboard; that phone is
                // reused, and the stored user is deleted so that the sign-in page shows.
                var wasSignedIn = PlatformHost.VisiblePage is HomeDashboardSfTabPageJalbeTor;
                var phone = wasSignedIn ? SessionStore.User.Phone : "0912340123";
                if (wasSignedIn)
                {
                    UserDao.DeleteAll();
                    new AppHost().Start(Address(server));
                    Until(() => PlatformHost.VisiblePage is SignInJalbeTorPage, "the sign-in page");
                }
                // A name is set only when the account has none.
                server.State.GetOrAddAccount(phone).Name ??= "Hoa";
                // Calls made during the start are dropped, so the checks below see only the
                // sign-in's calls.
                lock (calls) calls.Clear();

                var signIn = ViewModel<SignInPageViewModel>();
                // Five digits are too short, so the phone check refuses them with NOT_MATCHED and
                // no request is made.
                signIn.PhoneNumber.Text = "09012";
                signIn.DoSignInCommand.Execute(null);
                // RunPending lets the toast and error state queued on the main thread appear
                // before they are checked.
                MainThreadQueue.RunPending();
                Assert.True(signIn.PhoneNumber.IsError);
                Assert.Equal(AccountProperty.PhoneNumberErrorAlerts[PhoneNumberError.NOT_MATCHED], Toast.LastMessage);
                Assert.False(Called(calls, "CustLogin"));
                Assert.IsType<SignInJalbeTorPage>(PlatformHost.VisiblePage);

                // The field turns the 84 prefix into a leading 0 as soon as the text is set, which
                // the next line checks.
                signIn.PhoneNumber.Text = "84" + phone.Substring(1);
                Assert.Equal(phone, signIn.PhoneNumber.Text);
                signIn.DoSignInCommand.Execute(null);
                Until(() => ViewModel<ValidateSmsV2ViewModel>() != null, "the code page");
                var validate = ViewModel<ValidateSmsV2ViewModel>();
                Assert.True(validate.ShowTimer);
                Assert.False(validate.IsRetrySms);

                var code = server.LastCode(phone);
                // Any code other than the one the server sent will do.
                EnterCode(validate, code == "1234" ? "4321" : "1234");
                Until(() => validate.IsCodeError && Called(calls, "ValidateV2"), "the refused code");
                Assert.Equal(Strings.UserCreateInputError, Toast.LastMessage);
                // The same view model instance means the app stayed on the code page.
                Assert.Same(validate, ViewModel<ValidateSmsV2ViewModel>());

                Until(() => validate.IsRetrySms && !validate.ShowTimer, "the offer to resend");
                // The list is cleared so that RegisterV5 below can only come from the resend.
                lock (calls) calls.Clear();
                validate.OnResendCodeV2Command.Execute(null);
                Until(() => Called(calls, "RegisterV5") && validate.ShowTimer, "the count-down again");
                Assert.False(validate.IsRetrySms);
                Assert.True(Logged(calls, "*** one-time code for " + phone));
                // LastCode now returns the code sent by the resend.
                EnterCode(validate, server.LastCode(phone));
                Until(() => PlatformHost.VisiblePage is HomeDashboardSfTabPageJalbeTor, "the dashboard");
                Assert.Equal(phone, SessionStore.User.Phone);
                if (!wasSignedIn)
                {
                    UserDao.DeleteAll();
                }
            }
            finally
            {
                server.Settings.TryRemove("ACCOUNT", out _);
                server.Log = _ => { };
                new AppHost().Start(Address(server));
                Until(() => PlatformHost.VisiblePage is SignInJalbeTorPage or HomeDashboardSfTabPageJalbeTor, "the first page");
            }
        }

        // With no server to reach (neither gateway nor a domain kept from an earlier start) the start stops on the
        // sync-error dialog, not on a page that needs the server's data; its restart button starts again.
        [Fact]
        public void StartWithoutTheServerShowsTheSyncError()
        {
            var server = _fixture.Server;
            var shown = new List<Page>();
            var host = new AppHost();
            host.PageShown += shown.Add;
            // Nothing listens on this port, and both HTTP and TCP use it, so neither gateway
            // answers.
            var port = TaxiServer.Server.FreePort();
            try
            {
                // Removing the stored hosts takes away the domain an earlier start kept, leaving
                // nothing to fall back to.
                HostRealmDao.RemoveAll();
                host.Start($"127.0.0.1:{port}:{port}");
                Until(() => PopupNavigation.Instance.PopupStack.LastOrDefault() is PairDialog, "the sync error");
                var dialog = (PairDialog)PopupNavigation.Instance.PopupStack.Last();
                Assert.Equal(Strings.SyncDataFail, dialog.MessageText);
                Assert.Equal(Strings.BtnRestart, dialog.AcceptLabel);
                // PageShown recorded every page the host showed, so this holds for the whole start
                // and not just the last page.
                Assert.DoesNotContain(shown, page => page is SignInJalbeTorPage or HomeDashboardSfTabPageJalbeTor);
                Assert.IsType<LoadScreenPage>(PlatformHost.VisiblePage);

                // The load pages are counted before the tap, so the wait can tell that a new one
                // was shown.
                var loads = shown.Count(page => page is LoadScreenPage);
                TapText(dialog, dialog.AcceptLabel);
                Until(() => shown.Count(page => page is LoadScreenPage) > loads, "the start again");
            }
            finally
            {
                PopupNavigation.Instance.PopAllAsync(false);
                // The app is started again on the test server, so later tests find it running.
                new AppHost().Start(Address(server));
                Until(() => PlatformHost.VisiblePage is SignInJalbeTorPage or HomeDashboardSfTabPageJalbeTor, "the first page");
            }
        }

        // Server times (history ranges, news sync) follow the server's clock: its time sets the offset both ways.
        [Fact]
        public void ServerAndClientSecondsFollowTheServerTime()
        {
            var store = CoreStore.Current;
            // Kept so the finally can set ServerTime back to the same offset.
            var delta = store.DeltaTime;
            try
            {
                var now = DateTime.Now;
                // Puts the server one hour ahead: 3600 seconds more than the device.
                store.ServerTime = now.CurrentSeconds() + 3600;
                // A range rather than equality, since the offset is measured against a moment that
                // may fall a second apart from now.
                Assert.InRange(now.ServerCurrentSeconds() - now.CurrentSeconds(), 3599, 3601);
                var server = now.ServerCurrentSeconds();
                // Converting back removes the same offset, so the round trip returns exactly the
                // device seconds.
                Assert.Equal(now.CurrentSeconds(), server.ClientCurrentSeconds());
                Assert.Equal(now.CurrentSeconds(), server.ClientCurrentDate().CurrentSeconds());

                // A server time of zero leaves the offset unchanged, still about 3600, as the next
                // line checks.
                store.ServerTime = 0;
                Assert.InRange(store.DeltaTime, 3599, 3601);
            }
            finally
            {
                // Chosen so that DeltaTime comes out as the saved value again.
                store.ServerTime = DateTime.Now.CurrentSeconds() + delta;
            }
        }
    }
}
