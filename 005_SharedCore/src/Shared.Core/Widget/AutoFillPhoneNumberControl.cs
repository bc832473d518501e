using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    /// <summary>The phone number entry: focused while empty, it offers the phone's own number (Android's phone number hint).</summary>
    public class AutoFillPhoneNumberControl : Entry
    {
        public AutoFillPhoneNumberControl()
        {
            Keyboard = Keyboard.Telephone;
            Focused += OnFocusedFill;
        }

        /// <summary>Gives the phone's number when the user picks it; the platform sets it (none on a desktop).</summary>
        public static Func<Task<string>> PhoneNumberHint { get; set; }

        private async void OnFocusedFill(object sender, FocusEventArgs e)
        {
            if (!string.IsNullOrEmpty(Text) || PhoneNumberHint == null)
            {
                return;
            }

            var number = await PhoneNumberHint();
            if (!string.IsNullOrEmpty(number) && string.IsNullOrEmpty(Text))
            {
                Text = number;
            }
        }
    }
}
