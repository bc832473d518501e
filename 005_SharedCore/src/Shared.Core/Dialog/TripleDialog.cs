/*
 * Builds a three-button dialog over AbstractPopup's title and messages, a connectivity prompt
 * built from a two-button dialog, and chained setters for popups. TripleDialog is set up through
 * setters that each return the same instance. Its Show lays out the ask, cancel and accept buttons
 * in that order below the content. Each button may dismiss the popup before running its action.
 * NetworkDialog checks connectivity and, when the phone is offline, shows a prompt whose accept
 * action opens the Wi-Fi settings. PopupExtender's setters are generic, so a chain keeps the
 * concrete dialog type.
 */
using System;
using System.Threading.Tasks;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Core.Dialog
{
    /// <summary>A dialog of three choices: ask, cancel and accept, laid side by side or one under another.</summary>
    public class TripleDialog : AbstractPopup
    {
        /// <summary>
        /// An empty or null label hides that button, so SetAskLabel(null) leaves a two-button
        /// dialog.
        /// </summary>
        private string _askLabel = Strings.BtnDismiss;
        private Action<AbstractPopup> _askAction;
        private string _cancelLabel = Strings.BtnCancel;
        private Action<AbstractPopup> _cancelAction;
        private bool _horizontal = true;
        /// <summary>
        /// True on any platform other than iOS; SetAndroidOs overrides the detected value.
        /// </summary>
        private bool _androidOs = Device.RuntimePlatform != Device.iOS;

        public static TripleDialog Get() => new TripleDialog();

        public TripleDialog SetHorizontal(bool horizontal)
        {
            _horizontal = horizontal;
            return this;
        }

        public TripleDialog SetAndroidOs(bool androidOs)
        {
            _androidOs = androidOs;
            return this;
        }

        public TripleDialog SetAskLabel(string label)
        {
            _askLabel = label;
            return this;
        }

        public TripleDialog SetAskAction(Action<AbstractPopup> action)
        {
            _askAction = action;
            return this;
        }

        public TripleDialog SetCancelLabel(string label)
        {
            _cancelLabel = label;
            return this;
        }

        public TripleDialog SetCancelAction(Action<AbstractPopup> action)
        {
            _cancelAction = action;
            return this;
        }

        public override Task Show()
        {
            // Buttons are packed to the end only when the row is horizontal on Android; otherwise
            // the stack fills the width.
            var buttons = new StackLayout
            {
                Orientation = _horizontal ? StackOrientation.Horizontal : StackOrientation.Vertical,
                HorizontalOptions = _horizontal && _androidOs ? LayoutOptions.End : LayoutOptions.Fill,
                Padding = new Thickness(12, 0, 12, 12),
                Children =
                {
                    CreateButton(new OutLineButton(), _askLabel, _askAction),
                    CreateButton(new OutLineButton(), _cancelLabel, _cancelAction),
                    CreateButton(new FillButton(), AcceptLabel, AcceptAction)
                }
            };
            // Index 2 is the accept button because the children are listed as ask, cancel, accept;
            // reordering them would restyle the wrong button.
            if (AcceptStyle != null)
            {
                buttons.Children[2].Style = AcceptStyle;
            }
            Content = CreateFrame(new StackLayout { Children = { CreateContent(), buttons } });
            return ShowThis();
        }

        /// <summary>
        /// In a horizontal row every button is FillAndExpand, so the visible buttons share the
        /// width equally.
        /// </summary>
        private View CreateButton(Button button, string label, Action<AbstractPopup> action)
        {
            button.Text = label;
            button.IsVisible = !string.IsNullOrEmpty(label);
            button.HorizontalOptions = _horizontal ? LayoutOptions.FillAndExpand : LayoutOptions.Fill;
            // With IsAcceptDismiss true the action runs only after DismissThis completes; with it
            // false the popup stays and the action runs at once. A null action only dismisses.
            button.Command = new Command(async () =>
            {
                if (IsAcceptDismiss)
                {
                    await DismissThis();
                }
                action?.Invoke(this);
            });
            return button;
        }
    }

    /// <summary>Tells the user the phone has no internet and offers the network settings.</summary>
    public static class NetworkDialog
    {
        public static Task Show()
        {
            // The cancel button has no action; the accept button, labelled retry, asks the native
            // helper service to open the Wi-Fi settings.
            return PairDialog.Get()
                .SetMessage(Strings.DeviceNotInternetConnection)
                .SetCancelLabel(Strings.BtnCancel)
                .SetAcceptLabel(Strings.BtnRetry)
                .SetAcceptAction(popup => Dependency.NativeHelperService.Current.OpenWifiSettings(0))
                .Show();
        }

        /// <summary>True when the phone is online; otherwise shows the dialog and answers false.</summary>
        public static async Task<bool> Enable()
        {
            // Returns true at once when the phone is online; otherwise it awaits the shown prompt
            // and returns false, whatever the user then does.
            if (Utilities.Utils.IsNetConnected())
            {
                return true;
            }
            await Show();
            return false;
        }
    }

    /// <summary>The builder setters that dialogs share (TripleDialog, BottomDialog); PairDialog and UnitDialog have their own.</summary>
    public static class PopupExtender
    {
        /// <summary>
        /// Each setter changes the popup and returns it, and T is inferred from the receiver, so a
        /// chain started on a TripleDialog still offers TripleDialog's own setters.
        /// </summary>
        public static T SetTitle<T>(this T popup, string title) where T : AbstractPopup
        {
            popup.Title = title;
            return popup;
        }

        /// <summary>
        /// Goes through SetMessageModel, so it replaces every earlier message with this one.
        /// </summary>
        public static T SetMessage<T>(this T popup, string message) where T : AbstractPopup
        {
            popup.SetMessageModel(message);
            return popup;
        }

        public static T SetCloseWhenBackgroundIsClicked<T>(this T popup, bool close) where T : AbstractPopup
        {
            popup.CloseWhenBackgroundIsClicked = close;
            return popup;
        }

        /// <summary>
        /// Sets IsAcceptDismiss, which TripleDialog's buttons check before running their actions.
        /// </summary>
        public static T SetCloseWhenActionIsClicked<T>(this T popup, bool close) where T : AbstractPopup
        {
            popup.IsAcceptDismiss = close;
            return popup;
        }

        public static T SetAcceptLabel<T>(this T popup, string label) where T : AbstractPopup
        {
            popup.AcceptLabel = label;
            return popup;
        }

        public static T SetAcceptStyle<T>(this T popup, Style style) where T : AbstractPopup
        {
            popup.AcceptStyle = style;
            return popup;
        }

        /// <summary>
        /// TripleDialog runs this from its third button.
        /// </summary>
        public static T SetAcceptAction<T>(this T popup, Action<AbstractPopup> action) where T : AbstractPopup
        {
            popup.AcceptAction = action;
            return popup;
        }

        /// <summary>An action run when the popup goes away, whichever way it is closed.</summary>
        public static T SetDisappearing<T>(this T popup, Action<AbstractPopup> action) where T : AbstractPopup
        {
            popup.DisappearingAction = action;
            return popup;
        }
    }
}
