/*
 * Shows the session user's phone number as a referral code, and on tap either opens a driver
 * sign-up page in the system browser or shares the code through the platform share sheet. The
 * constructor reads SessionStore.User, so a user must be in session first.
 */
using System;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Core.Extender;
using Shared.Core.Resources;

namespace Shared.Business.Components.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DriverJoinApp
    {
        public DriverJoinApp()
        {
            InitializeComponent();

            LabelRefCode.Text = $"{Strings.UserRefcodeDefault}: {SessionStore.User.Phone}";
        }

        private async void DriverJoin_OnTapped(object sender, EventArgs e)
        {
            // The URL comes from applying Formats to the configured join URL with the admin value
            // from SessionStore.Net.
            var url = ConfigSystem.JoinDriverAppUrl.Formats(SessionStore.Net.Admin);
            var opt = new BrowserLaunchOptions()
            {
                 LaunchMode = BrowserLaunchMode.SystemPreferred,
                 TitleMode = BrowserTitleMode.Show,
                 PreferredToolbarColor = Colors.Primary,
                 PreferredControlColor = Color.White,
                
            };
            await Browser.OpenAsync(url, opt);
        }

        private async void RefCode_OnTapped(object sender, EventArgs e)
        {
            // The shared text uses a different resource prefix from the on-screen label, but
            // carries the same phone number.
            await Share.RequestAsync(new ShareTextRequest
            {
                Text = $"{Strings.UserRefcodeDefaultApp}: {SessionStore.User.Phone}",
                Title = $"Chia sẻ mã giới thiệu {Strings.AppName}"
            });
        }
    }
}
