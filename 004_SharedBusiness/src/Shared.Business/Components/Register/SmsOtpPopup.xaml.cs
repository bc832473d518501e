/*
 * Asks the user to allow a message, titled with a localized string formatted with the app name.
 * Each button awaits dismissal, then passes its choice and the shown text to the callback.
 */
using System;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Shared.Business.Components.Register
{
    public partial class SmsOtpPopup
    {
        /// <summary>
        /// Optional; when null, the user's choice is dropped.
        /// </summary>
        private readonly Action<bool, string> _allow;
        
        public SmsOtpPopup(string s, Action<bool, string> allow)
        {
            InitializeComponent();

            _allow = allow;

            MessageTitle.Text = Strings.UserRegisterMessageAllow.Formats(AppInfo.Name);
            MessageName.Text = s;
        }

        /// <summary>
        /// عدم تایید پیام
        /// </summary>
        private async void Button_Deny_OnClicked(object sender, EventArgs e)
        {
            // Awaiting first means the callback runs only after the popup is dismissed.
            await DismissAsync();

            _allow?.Invoke(false, MessageName.Text);
        }

        /// <summary>
        /// تایید پیام
        /// </summary>
        private async void Button_Allow_OnClicked(object sender, EventArgs e)
        {
            await DismissAsync();

            _allow?.Invoke(true, MessageName.Text);
        }
    }
}
