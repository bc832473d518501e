/*
 * A two-button confirm dialog built through a fluent API: Current creates a fresh instance, and
 * the Set methods fill the base fields and the private cancel fields, then return this. Show()
 * combines the base title and message block with a cancel and accept button row. Show(View),
 * through the AttachSubView override, places an optional title, the caller's view and the same
 * button row. Either button first awaits dismissal and then runs its action.
 */
using System;
using System.Threading.Tasks;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Core.Dialog.ModelDialog
{
    public class PairModal : ModalPopup
    {
        /// <summary>
        /// The cancel label defaults to the localized dismiss string; the accept label's default
        /// comes from the base constructor.
        /// </summary>
        private string       _cancel = Strings.BtnDismiss;
        private Action       _cancelAction;
        private ButtonStyle  _cancelStyle;

        private PairModal() { }

        /// <summary>
        /// Every read makes a new popup, so a whole Set chain must start from a single Current
        /// access.
        /// </summary>
        public static PairModal Current => new PairModal();

        public PairModal SetTitle(string title)
        {
            Title = title;
            return this;
        }

        public PairModal SetTitleStyle(TitleStyle titleStyle)
        {
            TitleStyle = titleStyle;
            return this;
        }

        public PairModal SetCloseWhenBackgroundIsClicked(bool close)
        {
            CloseWhenBackgroundIsClicked = close;
            return this;
        }

        public PairModal SetMessage(string message)
        {
            Message = message;
            return this;
        }

        public PairModal SetAcceptLabel(string accept)
        {
            AcceptLabel = accept;
            return this;
        }

        public PairModal SetAcceptStyle(ButtonStyle acceptStyle)
        {
            AcceptStyle = acceptStyle;
            return this;
        }

        public PairModal SetAcceptAction(Action acceptAction)
        {
            AcceptAction = acceptAction;
            return this;
        }

        public PairModal SetCancelLabel(string cancel)
        {
            _cancel = cancel;
            return this;
        }

        public PairModal SetCancelStyle(ButtonStyle cancelStyle)
        {
            _cancelStyle = cancelStyle;
            return this;
        }

        /// <summary>
        /// Sets the callback that the cancel button runs after dismissal.
        /// </summary>
        public PairModal SetCancelAction(Action acceptAction)
        {
            _cancelAction = acceptAction;
            return this;
        }

        /// <summary>
        /// Used for text dialogs: the title and message come from CreateContent, with the button
        /// row below and everything handed to ShowContent.
        /// </summary>
        protected override async Task Show()
        {
            var tapCancel = new TapGestureRecognizer();
            tapCancel.Tapped += new ClickHandler(TapGestureRecognizer_OnCancel).Click;
            var tapAccept = new TapGestureRecognizer();
            tapAccept.Tapped += new ClickHandler(TapGestureRecognizer_OnAccept).Click;
            // The two Star columns split the width equally; for example, with 360 of available
            // width, 16 margins on each side and 16 spacing, each button gets (360 - 32 - 16) / 2
            // = 156.
            var grid = new Grid
            {
                Margin = new Thickness(16),
                VerticalOptions = LayoutOptions.End,
                ColumnSpacing   = 16,
                ColumnDefinitions =
                {
                    new ColumnDefinition
                    {
                        Width = GridLength.Star
                    },
                    new ColumnDefinition
                    {
                        Width = GridLength.Star
                    }
                }
            };
            // Cancel goes in column 0 and takes its colors from _cancelStyle, or from a default
            // ButtonStyle when none was set.
            grid.Children.Add(
                new OutLineButton
                {
                    Text = _cancel,
                    TextColor = (_cancelStyle ?? new ButtonStyle()).TextColor,
                    BorderColor = (_cancelStyle ?? new ButtonStyle()).BorderColor,
                    GestureRecognizers = { tapCancel }
                }, 0, 0);
            // Accept goes in column 1 and shows AcceptLabel.
            grid.Children.Add(
                new FillButton()
                {
                    Text               = AcceptLabel,
                    GestureRecognizers = { tapAccept }
                }, 1, 0);
            // CreateContent places the title and message above the button row.
            var stackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children          = { CreateContent(), grid }
            };
            await ShowContent(stackLayout);
        }

        /// <summary>
        /// Used by Show(View): it wraps the caller's view between an optional title and the button
        /// row, and the row's top margin of 4 keeps the buttons close to the view.
        /// </summary>
        protected override View AttachSubView(View view)
        {
            var tapCancel = new TapGestureRecognizer();
            tapCancel.Tapped += new ClickHandler(TapGestureRecognizer_OnCancel).Click;
            var tapAccept = new TapGestureRecognizer();
            tapAccept.Tapped += new ClickHandler(TapGestureRecognizer_OnAccept).Click;
            var grid = new Grid
                       {
                           Margin          = new Thickness(16, 4, 16, 16),
                           VerticalOptions = LayoutOptions.End,
                           ColumnSpacing   = 16,
                           ColumnDefinitions =
                           {
                               new ColumnDefinition
                               {
                                   Width = GridLength.Star
                               },
                               new ColumnDefinition
                               {
                                   Width = GridLength.Star
                               }
                           }
                       };
            grid.Children.Add(
                new OutLineButton
                {
                    Text          = _cancel,
                    TextColor     = (_cancelStyle ?? new ButtonStyle()).TextColor,
                    BorderColor   = (_cancelStyle ?? new ButtonStyle()).BorderColor,
                    GestureRecognizers = { tapCancel }
                }, 0, 0);
            grid.Children.Add(
                new FillButton()
                {
                    Text               = AcceptLabel,
                    GestureRecognizers = { tapAccept }
                }, 1, 0);

            var stackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Fill,
                Spacing = 0
            };
            var titleStyle = TitleStyle ?? new TitleStyle();
            // The title label is only added when a title exists, rather than added and hidden as
            // in CreateContent.
            if (!string.IsNullOrEmpty(Title))
            {
                stackLayout.Children.Add(new Label
                {
                    VerticalOptions   = LayoutOptions.Start,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    FontSize          = 19,
                    TextColor         = titleStyle.TextColor,
                    FontAttributes    = FontAttributes.Bold,
                    Text              = Title,
                    Margin            = new Thickness(16, 12, 16, 4)
                });
            }

            // A null view leaves just the title, if any, and the buttons.
            if (view != null)
            {
                stackLayout.Children.Add(view);
            }

            stackLayout.Children.Add(grid);
            return stackLayout;
        }

        /// <summary>
        /// Awaits dismissal before invoking the callback, so the callback runs only after the
        /// popup's dismissal has completed; a null callback just closes the dialog.
        /// </summary>
        private async void TapGestureRecognizer_OnCancel(object sender, EventArgs e)
        {
            await DismissAsync();
            _cancelAction?.Invoke();
        }

        /// <summary>
        /// Same order as cancel: close first, then run AcceptAction if one was set.
        /// </summary>
        private async void TapGestureRecognizer_OnAccept(object sender, EventArgs e)
        {
            await DismissAsync();
            AcceptAction?.Invoke();
        }
    }
}
