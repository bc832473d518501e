/*
 * Defines a popup dialog that builds a framed card of a bold title, message labels and optional
 * buttons, together with the models that style its title and messages and a throttle for repeated
 * taps. Callers set properties such as Title, Message, TitleStyle and VerticalOptions first. Show
 * then builds the body with CreateContent, wraps it in CreateFrame, assigns Content and calls
 * ShowThis. Subclasses override Show or ShowView to add their own buttons, using the protected
 * factory and row helpers. DisappearingAction runs after the base handler each time the page
 * disappears. BorderButton builds a second kind of body from the same dialog's title and messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Core.Dialog
{
    /// <summary>
    /// Names the looks a dialog can be built with; Theme holds one, Default unless set.
    /// </summary>
    public enum AbstractPopupTheme
    {
        Default,
        Ios,
        MaterialiOS,
        AndroidButton,
        BorderButton
    }

    /// <summary>
    /// One message line, carrying its own colour and font attributes, that CreateContent turns into
    /// one centred label.
    /// </summary>
    public class PopupMessageModel
    {
        public string Message { get; set; }

        public Color TextColor { get; set; } = Color.Default;

        public FontAttributes FontAttributes { get; set; } = FontAttributes.None;
    }

    public class TitleStyle
    {
        /// <summary>
        /// This class reads it only behind a null fallback, so a dialog without a TitleStyle gets
        /// black titles.
        /// </summary>
        public Color TextColor { get; set; } = Color.Black;
    }

    public class ButtonStyle
    {
        public Color TextColor { get; set; } = Colors.Primary;

        public Color BorderColor { get; set; } = Colors.Primary;
    }

    /// <summary>Calls the handler once for taps closer together than the delay.</summary>
    public class ClickHandler
    {
        private readonly EventHandler _handler;
        private readonly int _delay;
        /// <summary>
        /// MinValue makes the first tap always pass, because now minus MinValue is far more
        /// milliseconds than any int delay.
        /// </summary>
        private DateTime _last = DateTime.MinValue;

        public ClickHandler(EventHandler handler, int delay = 500)
        {
            _handler = handler;
            _delay = delay;
        }

        /// <summary>
        /// Measures from the last accepted tap, not the last tap: with a 500 ms delay, taps at 0,
        /// 300 and 600 ms run the handler at 0 and 600, and the dropped tap at 300 does not move
        /// the window.
        /// </summary>
        public void Click(object sender, EventArgs e)
        {
            var now = DateTime.UtcNow;
            // The test is strict, so a tap exactly the delay after the last accepted one runs.
            if ((now - _last).TotalMilliseconds < _delay)
            {
                return;
            }

            _last = now;
            _handler?.Invoke(sender, e);
        }
    }

    /// <summary>A dialog popup: a title, messages and buttons, built by its theme.</summary>
    public class AbstractPopup : LfPopupPage
    {
        public string AcceptLabel { get; set; } = Strings.BtnOk;

        public Style AcceptStyle { get; set; }

        /// <summary>
        /// Not called here; TripleDialog's accept button passes it this popup.
        /// </summary>
        public Action<AbstractPopup> AcceptAction { get; set; }

        /// <summary>
        /// Wired only if set before CreateContent runs; it makes the title label tappable.
        /// </summary>
        public Action<AbstractPopup> TitleAction { get; set; }

        public Action<AbstractPopup> DisappearingAction { get; set; }

        public TitleStyle TitleStyle { get; set; }

        public bool VisibleTitle { get; set; } = true;

        /// <summary>
        /// TripleDialog's buttons dismiss the popup first when this is true;
        /// PopupExtender.SetCloseWhenActionIsClicked sets it.
        /// </summary>
        public bool IsAcceptDismiss { get; set; } = true;

        public Color ButtonColor { get; set; } = Colors.Primary;

        public AbstractPopupTheme Theme { get; set; } = AbstractPopupTheme.Default;

        /// <summary>Where the dialog's frame stands on the screen.</summary>
        public LayoutOptions VerticalOptions { get; set; } = LayoutOptions.Center;

        /// <summary>
        /// May be set to null; CreateContent and MessageText then treat it as no messages.
        /// </summary>
        public List<PopupMessageModel> Message { get; set; } = new List<PopupMessageModel>();

        /// <summary>The texts of the messages, one a line.</summary>
        public string MessageText => string.Join(Environment.NewLine, Message?.Select(m => m.Message) ?? Enumerable.Empty<string>());

        /// <summary>
        /// Replaces the whole list with one message in default colour and font, dropping any
        /// earlier ones; protected internal so PopupExtender.SetMessage can reach it.
        /// </summary>
        protected internal void SetMessageModel(string message)
        {
            Message = new List<PopupMessageModel> { new PopupMessageModel { Message = message } };
        }

        /// <summary>
        /// Content is rebuilt on every call, so property changes made between shows take effect.
        /// </summary>
        public virtual Task Show()
        {
            Content = CreateFrame(CreateContent());
            return ShowThis();
        }

        /// <summary>
        /// The given view replaces the title and messages entirely; BottomDialog's override puts
        /// CreateContent back above the view.
        /// </summary>
        public virtual Task ShowView(View view)
        {
            Content = CreateFrame(view);
            return ShowThis();
        }

        public Task ShowThis()
        {
            return ShowAsync(this);
        }

        /// <summary>
        /// Routes through the virtual Show, so a subclass's buttons are included.
        /// </summary>
        public Task ShowAsync() => Show();

        /// <summary>Shows the dialog unless it is already shown.</summary>
        public Task ShowOnly()
        {
            return IsShowing() ? Task.CompletedTask : Show();
        }

        /// <summary>
        /// Replaces any earlier messages before showing.
        /// </summary>
        public Task ShowAsync(string message)
        {
            SetMessageModel(message);
            return Show();
        }

        public bool IsShowing()
        {
            return IsShowing(this);
        }

        /// <summary>
        /// The base handler runs first, then the caller's action with this popup.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            DisappearingAction?.Invoke(this);
        }

        /// <summary>
        /// Static, so it pushes whatever page it is given, not only this popup.
        /// </summary>
        protected static Task PushAsync(PopupPage page)
        {
            return PopupNavigation.Instance.PushAsync(page);
        }

        public View CreateContent()
        {
            var layout = new StackLayout { Padding = new Thickness(16, 16, 16, 8), Spacing = 8 };
            // A title label is added only when VisibleTitle is true and Title is non-empty.
            if (VisibleTitle && !string.IsNullOrEmpty(Title))
            {
                var title = new Label
                {
                    Text = Title,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = (TitleStyle ?? new TitleStyle()).TextColor,
                    HorizontalTextAlignment = TextAlignment.Center
                };
                if (TitleAction != null)
                {
                    var tap = new TapGestureRecognizer();
                    tap.Tapped += (s, e) => TitleAction(this);
                    title.GestureRecognizers.Add(tap);
                }

                layout.Children.Add(title);
            }

            // Each message becomes its own centred label in list order, with the dialog message
            // style applied.
            foreach (var message in Message ?? new List<PopupMessageModel>())
            {
                layout.Children.Add(new Label
                {
                    Text = message.Message,
                    TextColor = message.TextColor,
                    FontAttributes = message.FontAttributes,
                    HorizontalTextAlignment = TextAlignment.Center,
                    Style = Styles.StDialogMessage
                });
            }

            return layout;
        }

        /// <summary>
        /// VerticalOptions is read at call time, so it must be set before Show; BottomDialog sets
        /// End to place the sheet at the bottom.
        /// </summary>
        public View CreateFrame(View content)
        {
            return new Frame
            {
                CornerRadius = 10,
                Margin = new Thickness(24),
                Padding = new Thickness(0),
                HasShadow = false,
                VerticalOptions = VerticalOptions,
                HorizontalOptions = LayoutOptions.Fill,
                Content = content
            };
        }

        public Label CreateAcceptButton(string text, TapGestureRecognizer tap)
        {
            // A non-null AcceptStyle replaces the default accept style.
            return CreateLabelButton(text, AcceptStyle ?? Styles.DialogAcceptLabel, tap);
        }

        protected static Label CreateCancelButton(string text, TapGestureRecognizer tap)
        {
            return CreateLabelButton(text, Styles.DialogCancelLabelIos, tap);
        }

        /// <summary>
        /// Builds a right-aligned text label; the caller owns the tap recognizer and what it does.
        /// </summary>
        private static Label CreateLabelButton(string text, Style style, TapGestureRecognizer tap)
        {
            var label = new Label
            {
                Text = text,
                Style = style,
                HorizontalTextAlignment = TextAlignment.End,
                Margin = new Thickness(8, 12)
            };
            label.GestureRecognizers.Add(tap);
            return label;
        }

        /// <summary>
        /// The V2 buttons are throttled through AddTap, so rapid double taps call the handler only
        /// once.
        /// </summary>
        protected static View CreateAcceptButtonV2(string text, EventHandler tapped)
        {
            return AddTap(new FillButton { Text = text }, tapped);
        }

        protected static View CreateCancelButtonV2(string text, EventHandler tapped)
        {
            return AddTap(new OutLineButton { Text = text }, tapped);
        }

        private static View AddTap(View button, EventHandler tapped)
        {
            var tap = new TapGestureRecognizer();
            // Each call makes its own ClickHandler with the 500 ms default, so each button
            // throttles on its own.
            tap.Tapped += new ClickHandler(tapped).Click;
            button.GestureRecognizers.Add(tap);
            return button;
        }

        protected static StackLayout CreateStackLayoutAndroid(List<View> views)
        {
            // Android row: packed to the end with 8-unit padding on the sides and bottom.
            return AddChildren(new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.End, Padding = new Thickness(8, 0, 8, 8) }, views);
        }

        protected static StackLayout CreateStackLayoutIos(List<View> views)
        {
            // iOS row: fills the width with no spacing between buttons.
            return AddChildren(new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.Fill, Spacing = 0 }, views);
        }

        private static StackLayout AddChildren(StackLayout layout, List<View> views)
        {
            foreach (var view in views)
            {
                layout.Children.Add(view);
            }

            return layout;
        }
    }

    /// <summary>The content of a dialog of the border-button theme: a bold centred title over its messages.</summary>
    public class BorderButton
    {
        private readonly AbstractPopup _dialog;

        public BorderButton(AbstractPopup dialog)
        {
            _dialog = dialog;
        }

        /// <summary>
        /// Unlike AbstractPopup.CreateContent, it uses a smaller top padding and no bottom padding,
        /// a 19-point title without tap handling, and message labels without the dialog message
        /// style.
        /// </summary>
        public View CreateContent()
        {
            var layout = new StackLayout { Padding = new Thickness(16, 12, 16, 0), Spacing = 8 };
            if (_dialog.VisibleTitle && !string.IsNullOrEmpty(_dialog.Title))
            {
                layout.Children.Add(new Label
                {
                    Text = _dialog.Title,
                    FontSize = 19,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = (_dialog.TitleStyle ?? new TitleStyle()).TextColor,
                    HorizontalOptions = LayoutOptions.CenterAndExpand
                });
            }

            foreach (var message in _dialog.Message ?? new List<PopupMessageModel>())
            {
                layout.Children.Add(new Label
                {
                    Text = message.Message,
                    TextColor = message.TextColor,
                    FontAttributes = message.FontAttributes,
                    HorizontalTextAlignment = TextAlignment.Center
                });
            }

            return layout;
        }
    }
}
