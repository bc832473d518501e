/*
 * Drives a four-box SMS code input where each box holds one digit. The constructor collects the
 * boxes in order and hands them, with the page parameter, to the view model. Each box's
 * TextChanged handler works the same way. It rejects non-digits, pushes any extra typed character
 * into the next box and moves focus forward. When a box is emptied, focus moves back one box.
 * DisableTextChange lets a handler set a box's text without its own handler acting on that change.
 */
using System.Collections.Generic;
using System.Linq;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Register
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ValidateSmsV2Page : LfContentPage
    {
        /// <summary>
        /// The digit boxes in screen order, Entry0 to Entry3, filled in the constructor and passed
        /// to the view model.
        /// </summary>
        List<BackspaceListenerEntry> Entries { get; set; } = new List<BackspaceListenerEntry>();
        public ValidateSmsV2Page(ValidateSmsParam param)
        {
            InitializeComponent();
            Entries.Add(Entry0);
            Entries.Add(Entry1);
            Entries.Add(Entry2);
            Entries.Add(Entry3);
            // Runs after InitializeComponent so that the named entries exist before they are
            // collected.
            BindingContext.CastObject<ValidateSmsV2ViewModel>().UpdateParam(param, Entries);
        }

        private void Entry0_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            var entry = (BackspaceListenerEntry)sender;
            // The flag is set just before a programmatic Text assignment, so the resulting event
            // is swallowed once and the flag is cleared.
            if (entry.DisableTextChange)
            {
                entry.DisableTextChange = false;
                return;
            }
            // A non-digit clears the box, and handling stops here for this event.
            if (!IsValidate(entry, e))return;
            if (!string.IsNullOrWhiteSpace(e.NewTextValue))
            {
                // Typing into a box that already has a digit gives two characters. For example,
                // Entry0 holds "4" and "7" is typed, giving "47": Entry1 gets "7", Entry0 is reset
                // to "4", and focus moves to Entry1.
                if (e.NewTextValue.Length>1)
                {
                    // The flags are set before each assignment so the handler for that box ignores
                    // the change instead of repeating this logic.
                    Entry1.DisableTextChange = true;
                    Entry1.Text = e.NewTextValue[e.NewTextValue.Length-1].ToString();
                    Entry1.SelectionLength = entry.Text?.Length ?? 0;
                    entry.DisableTextChange = true;
                    entry.Text = e.NewTextValue[0].ToString();
                }
                // The next box is enabled before Focus is called on it.
                Entry1.IsEnabled = true;
                Entry1.Focus();
            }
        }

        private void Entry1_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            var entry = (BackspaceListenerEntry)sender;
            if (entry.DisableTextChange)
            {
                entry.DisableTextChange = false;
                return;
            }
            if (!IsValidate(entry, e))return;
            if (!string.IsNullOrWhiteSpace(e.NewTextValue))
            {
                if (e.NewTextValue.Length>1)
                {
                    Entry2.DisableTextChange = true;
                    Entry2.Text = e.NewTextValue[e.NewTextValue.Length-1].ToString();
                    Entry2.SelectionLength = entry.Text?.Length ?? 0;
                    entry.DisableTextChange = true;
                    entry.Text = e.NewTextValue[0].ToString();
                }
                Entry2.IsEnabled = true;
                Entry2.Focus();
            }
            else
            {
                // An emptied box, such as after a backspace, sends focus back one box. Setting
                // SelectionLength to the length of that box's text is meant to select its digit.
                Entry0.SelectionLength = Entry0.Text?.Length ?? 0;
                Entry0.Focus();
            }
        }

        private void Entry2_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            var entry = (BackspaceListenerEntry)sender;
            if (entry.DisableTextChange)
            {
                entry.DisableTextChange = false;
                return;
            }
            if (!IsValidate(entry, e))return;
            if (!string.IsNullOrWhiteSpace(e.NewTextValue))
            {
                if (e.NewTextValue.Length>1)
                {
                    Entry3.DisableTextChange = true;
                    Entry3.Text = e.NewTextValue[e.NewTextValue.Length-1].ToString();
                    Entry3.SelectionLength = entry.Text?.Length ?? 0;
                    entry.DisableTextChange = true;
                    entry.Text = e.NewTextValue[0].ToString();
                }
                Entry3.IsEnabled = true;
                Entry3.Focus();
            }
            else
            {
                Entry1.SelectionLength = Entry1.Text?.Length ?? 0;
                Entry1.Focus();
            }
        }

        private void Entry3_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            var entry = (BackspaceListenerEntry)sender;
            if (entry.DisableTextChange)
            {
                entry.DisableTextChange = false;
                return;
            }
            if (!IsValidate(entry, e))return;
            if (string.IsNullOrWhiteSpace(e.NewTextValue))
            {
                Entry2.SelectionLength = Entry2.Text?.Length ?? 0;
                Entry2.Focus();
            }
            else if (e.NewTextValue.Length>1)
            {
                // The last box has no next box, so only the newest character is kept. The flag is
                // not set here, so the handler runs again with a single character and does nothing
                // more.
                entry.Text = e.NewTextValue[e.NewTextValue.Length-1].ToString();
            }
        }

        bool IsValidate(BackspaceListenerEntry entry,TextChangedEventArgs e)
        {
            // Empty text passes, so the backspace handling in the callers still runs.
            if (string.IsNullOrWhiteSpace(e.NewTextValue)) return true;
            if (!e.NewTextValue.All(char.IsDigit))
            {
                // Clearing the box raises TextChanged again with empty text. For Entry1 to Entry3,
                // that moves focus back to the previous box.
                entry.Text = "";
                return false;
            }

            return true;
        }
    }
}
