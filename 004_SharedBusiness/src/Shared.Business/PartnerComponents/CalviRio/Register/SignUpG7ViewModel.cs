/*
 * Extends the shared registration view model with commands that open the terms-of-use and privacy
 * pages in the system browser. The constructor resolves both URLs once, using a resource URL
 * formatted with NetStore.Current.Admin when the configured value is null, empty or whitespace.
 * The command handlers only read those fields.
 */
using Shared.Business.Components.Register;
using Shared.Business.Config;
using Shared.Connect;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using System;
using Xamarin.Essentials;

namespace Shared.Business.PartnerComponents.CalviRio.Register
{
    public class SignUpG7ViewModel : RegisterPageViewModel
    {
        private string _termAndPolicyUrl;
        private string _privacyPolicyUrl;

        public DelegateCommand OpenTermsOfUsePageCommand { get; set; }
        public DelegateCommand OpenPrivacyPolicyCommand { get; set; }

        public SignUpG7ViewModel() : base()
        {
            var urlConfigs = ConfigParam.GetUrlConfig();
            // A whitespace-only config value counts as missing, so the formatted resource URL is
            // used instead.
            _termAndPolicyUrl = !string.IsNullOrWhiteSpace(urlConfigs.TermAndPolicyUrl) ? urlConfigs.TermAndPolicyUrl :
                Resources.ConfigSystem.TermOfUserUrl.Formats(NetStore.Current.Admin);
            _privacyPolicyUrl = !string.IsNullOrWhiteSpace(urlConfigs.PrivacyUrl) ? urlConfigs.PrivacyUrl :
                Resources.ConfigSystem.TermOfUserUrl.Formats(NetStore.Current.Admin);

            OpenTermsOfUsePageCommand = new DelegateCommand(OpenTermsOfUsePageExecute, 500);
            OpenPrivacyPolicyCommand = new DelegateCommand(OpenPrivacyPolicyPageExecute, 500);

            // Runs after base() has finished, so the checkbox starts unticked whatever the base
            // constructor set.
            Property.TermsConditions.IsChecked = false;
            // Tapping the date-of-birth field opens the inherited DateTimePicker.
            Property.DateOfBirth.CommandExecute = () => Property.ShowDatePicker(DateTimePicker);
        }

        private async void OpenTermsOfUsePageExecute()
        {
            // Shows the page title and tints the toolbar in the app's primary colour.
            await Browser.OpenAsync(_termAndPolicyUrl, new BrowserLaunchOptions
            {
                LaunchMode = BrowserLaunchMode.SystemPreferred,
                TitleMode = BrowserTitleMode.Show,
                PreferredToolbarColor = Core.Resources.Colors.Primary,
                PreferredControlColor = System.Drawing.Color.White
            });
        }

        private async void OpenPrivacyPolicyPageExecute()
        {
            // Uses the same launch options as the terms page; only the URL differs.
            await Browser.OpenAsync(_privacyPolicyUrl, new BrowserLaunchOptions
            {
                LaunchMode = BrowserLaunchMode.SystemPreferred,
                TitleMode = BrowserTitleMode.Show,
                PreferredToolbarColor = Core.Resources.Colors.Primary,
                PreferredControlColor = System.Drawing.Color.White
            });
        }

    }
}
