/*
 * Builds and shows a single-button popup through a chain of setters that each return the same
 * instance. The dialog stores title, message, accept label, style and action, and picks one of
 * four nested layout classes from the base popup's theme when constructed or when SetTheme is
 * called. Show and ShowView hand off to that theme object, which reads the dialog's fields only at
 * show time, assigns the built frame to Content and then awaits ShowThis. Every theme routes the
 * button tap to one shared handler, which dismisses the popup before running the accept action.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Forms;
using static Xamarin.Forms.LayoutOptions;

namespace Shared.Core.Dialog
{
    public class UnitDialog : AbstractPopup
    {
        /// <summary>
        /// Chosen by SetTheme; every theme keeps a back-reference to this dialog, so calling
        /// setters after the theme is chosen still changes what is shown.
        /// </summary>
        private DefaultTheme _defaultTheme;

        /// <summary>
        /// Starts true and no setter here changes it, so a tap always dismisses before the accept
        /// action runs.
        /// </summary>
        private bool _isDismissBtn = true;

        /// <summary>
        /// Applied to the button, and in the iOS layout to the divider above it, so hiding the
        /// button leaves only the content.
        /// </summary>
        private bool _isVisibleButton = true;

        /// <summary>
        /// Construction order matters: SetTheme needs the base Theme value, and the accept style is
        /// set afterward so every layout finds a non-null default unless a caller clears it.
        /// </summary>
        private UnitDialog()
        {
            SetCloseWhenBackgroundIsClicked(true);
            SetTheme(Theme);
            SetAcceptStyle(Styles.DialogAcceptLabel);
        }

        public static UnitDialog Get()
        {
            return new UnitDialog();
        }

        /// <summary>
        /// Unlike a singleton, each read of this property creates a separate dialog, just as Get
        /// does.
        /// </summary>
        public static UnitDialog Current => new UnitDialog();

        public UnitDialog SetTitle(string title)
        {
            Title = title;
            return this;
        }

        public UnitDialog SetMessage(string message)
        {
            SetMessageModel(message);
            return this;
        }

        public UnitDialog IsTitle(bool isTitle)
        {
            VisibleTitle = isTitle;
            return this;
        }

        public UnitDialog SetCloseWhenBackgroundIsClicked(bool close)
        {
            CloseWhenBackgroundIsClicked = close;
            return this;
        }

        /// <summary>
        /// The parameter is the visibility of the button, not a close flag: passing false hides the
        /// accept button.
        /// </summary>
        public UnitDialog SetVisibleButton(bool close)
        {
            _isVisibleButton = close;
            return this;
        }

        public UnitDialog SetAcceptStyle(Style acceptStyle)
        {
            AcceptStyle = acceptStyle;
            return this;
        }

        public UnitDialog SetAcceptLabel(string accept)
        {
            AcceptLabel = accept;
            return this;
        }

        public UnitDialog SetAcceptAction(Action<AbstractPopup> acceptAction)
        {
            AcceptAction = acceptAction;
            return this;
        }

        /// <summary>
        /// Any value other than the three matched themes falls through to the plain DefaultTheme
        /// layout. Calling this again discards the previous layout object.
        /// </summary>
        public UnitDialog SetTheme(AbstractPopupTheme theme)
        {
            if (theme == AbstractPopupTheme.MaterialiOS)
            {
                _defaultTheme = new iOsTheme(this);
            }
            else if (theme == AbstractPopupTheme.AndroidButton)
            {
                _defaultTheme = new AndroidTheme(this);
            }
            else if (theme == AbstractPopupTheme.BorderButton)
            {
                _defaultTheme = new BorderButtonTheme(this);
            }
            else
            {
                _defaultTheme = new DefaultTheme(this);
            }

            return this;
        }

        public override async Task Show()
        {
            await _defaultTheme.Show();
        }

        public override async Task ShowView(View view)
        {
            await _defaultTheme.ShowView(view);
        }

        /// <summary>
        /// Base layout: content from the dialog plus one accept label. Subclasses override Show,
        /// and only BorderButtonTheme overrides ShowView.
        /// </summary>
        private class DefaultTheme
        {
            protected readonly UnitDialog Dialog;

            public DefaultTheme(UnitDialog dialog)
            {
                Dialog = dialog;
            }

            public virtual async Task Show()
            {
                TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();
                // The lambda sends Tapped through ClickHandler to the shared handler below, so
                // every tap follows the same dismiss-then-act path.
                tapGestureRecognizer.Tapped += new ClickHandler((s, e) => TapGestureRecognizer_OnTapped(s, e)).Click;

                Label closeButton = Dialog.CreateAcceptButton(Dialog.AcceptLabel, tapGestureRecognizer);
                closeButton.IsVisible = Dialog._isVisibleButton;

                StackLayout content = new StackLayout()
                {
                    HorizontalOptions = FillAndExpand,
                    Children =
                    {
                        Dialog.CreateContent(),
                        CreateStackLayoutAndroid(new List<View>{closeButton})
                    }
                };

                Dialog.Content = Dialog.CreateFrame(content);
                await Dialog.ShowThis();
            }

            /// <summary>
            /// Awaits DismissAsync before invoking AcceptAction, so the action runs after the popup
            /// is gone. The action receives the dialog, so it can read the dialog's fields.
            /// </summary>
            protected async void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
            {
                if (Dialog._isDismissBtn)
                {
                    await LfPopupPage.DismissAsync();
                }

                Dialog.AcceptAction?.Invoke(Dialog);
            }

            /// <summary>
            /// The passed view is ignored here, so for every theme except BorderButtonTheme,
            /// ShowView gives the same result as Show.
            /// </summary>
            public virtual Task ShowView(View view)
            {
                return Show();
            }
        }

        private class iOsTheme : DefaultTheme
        {
            public iOsTheme(UnitDialog dialog) : base(dialog)
            {
            }

            public override async Task Show()
            {
                TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();
                tapGestureRecognizer.Tapped += new ClickHandler((s, e) => TapGestureRecognizer_OnTapped(s, e)).Click;

                // The label built here is passed in a one-item list, wrapped in the iOS-style
                // button row whose visibility is set just below.
                StackLayout linearButton = CreateStackLayoutIos(new List<View>()
                {
                    new Label
                    {
                        TextColor = Colors.Primary,
                        VerticalOptions = FillAndExpand,
                        HorizontalOptions = FillAndExpand,
                        HorizontalTextAlignment = TextAlignment.Center,
                        Style = Dialog.AcceptStyle ?? Styles.DialogAcceptLabelIos,
                        Text = Dialog.AcceptLabel,
                        Margin = new Thickness(0, 10, 0, 10),
                        GestureRecognizers = {tapGestureRecognizer}
                    }
                });

                linearButton.IsVisible = Dialog._isVisibleButton;

                // Spacing 0 keeps the content, divider and button row touching. The divider shares
                // the button's visibility, so hiding the button leaves no line at the bottom.
                StackLayout content = new StackLayout()
                {
                    HorizontalOptions = FillAndExpand,
                    Spacing = 0,
                    Children =
                    {
                        Dialog.CreateContent(),
                        new HDivider{
                            IsVisible = Dialog._isVisibleButton
                        },
                        linearButton
                    }
                };
                Dialog.Content = Dialog.CreateFrame(content);
                await Dialog.ShowThis();
            }
        }

        private class AndroidTheme : DefaultTheme
        {
            public AndroidTheme(UnitDialog pairDialog) : base(pairDialog)
            {
            }

            public override async Task Show()
            {
                // The handler is passed directly as a method group rather than through a
                // TapGestureRecognizer as in the other layouts.
                View acceptButton = CreateAcceptButtonV2(Dialog.AcceptLabel, TapGestureRecognizer_OnTapped);
                acceptButton.IsVisible = Dialog._isVisibleButton;

                // A one-column Star grid stretches the button across the dialog's width, inset 12
                // on the sides and bottom.
                var button = new Grid()
                {
                    Margin = new Thickness(12, 0, 12, 12),
                    VerticalOptions = LayoutOptions.End,
                    HorizontalOptions = LayoutOptions.Fill,
                    ColumnDefinitions = new ColumnDefinitionCollection()
                    {
                        new ColumnDefinition()
                        {
                            Width = GridLength.Star
                        }
                    }
                };

                button.Children.Add(acceptButton, 0, 0);


                StackLayout content = new StackLayout()
                {
                    HorizontalOptions = FillAndExpand,
                    Children =
                    {
                        Dialog.CreateContent(),
                        button
                    }
                };

                Dialog.Content = Dialog.CreateFrame(content);
                await Dialog.ShowThis();
            }
        }

        private class BorderButtonTheme : DefaultTheme
        {
            /// <summary>
            /// Created once per theme with the dialog, and it supplies the body content in Show in
            /// place of Dialog.CreateContent.
            /// </summary>
            private readonly BorderButton _borderButton;

            public BorderButtonTheme(UnitDialog dialog) : base(dialog)
            {
                _borderButton = new BorderButton(dialog);
            }

            public override async Task Show()
            {
                TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();
                tapGestureRecognizer.Tapped += new ClickHandler((s, e) => TapGestureRecognizer_OnTapped(s, e)).Click;

                // In Show the button fills the width at font size 19. ShowView below centers it
                // instead and leaves the font size unset.
                FillButton okButton = new FillButton()
                {
                    Text = Dialog.AcceptLabel,
                    FontSize = 19,
                    HorizontalOptions = FillAndExpand,
                    Padding = new Thickness(32, 0),
                    GestureRecognizers = {tapGestureRecognizer},
                    IsVisible = Dialog._isVisibleButton
                };

                Grid bottomButton = new Grid()
                {
                    Margin = (Thickness) 16,
                    VerticalOptions = LayoutOptions.End,
                    ColumnDefinitions = new ColumnDefinitionCollection()
                    {
                        new ColumnDefinition()
                        {
                            Width = GridLength.Star
                        }
                    }
                };

                bottomButton.Children.Add(okButton, 0, 0);

                StackLayout stackLayout = new StackLayout()
                {
                    HorizontalOptions = FillAndExpand,
                    Children =
                    {
                        _borderButton.CreateContent(),
                        bottomButton
                    }
                };

                Dialog.Content = Dialog.CreateFrame(stackLayout);
                await Dialog.ShowThis();
            }

            /// <summary>
            /// Builds its own body in place of the dialog's content: an optional title, the
            /// caller's view, then the button. The message from SetMessage is not added on this
            /// path.
            /// </summary>
            public override async Task ShowView(View view)
            {
                TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();
                tapGestureRecognizer.Tapped += new ClickHandler((s, e) => TapGestureRecognizer_OnTapped(s, e)).Click;

                FillButton okButton = new FillButton()
                {
                    Text = Dialog.AcceptLabel,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Padding = new Thickness(32, 0),
                    GestureRecognizers = {tapGestureRecognizer},
                    IsVisible = Dialog._isVisibleButton
                };

                Grid bottomButton = new Grid()
                {
                    Margin = new Thickness(16, 4, 16, 16),
                    VerticalOptions = LayoutOptions.End,
                    ColumnDefinitions = new ColumnDefinitionCollection()
                    {
                        new ColumnDefinition()
                        {
                            Width = GridLength.Star
                        }
                    }
                };

                bottomButton.Children.Add(okButton, 0, 0);

                StackLayout stackLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.Fill,
                    Spacing = 0
                };

                // A new TitleStyle is the fallback when none is set, so TextColor can be read
                // without a null check.
                TitleStyle titleStyle = Dialog.TitleStyle ?? new TitleStyle();

                // A null or empty title adds no label. With no title and a null view, the layout
                // holds only the button grid.
                if (!string.IsNullOrEmpty(Dialog.Title))
                {
                    stackLayout.Children.Add(new Label
                    {
                        VerticalOptions = LayoutOptions.Start,
                        HorizontalOptions = LayoutOptions.CenterAndExpand,
                        FontSize = 19,
                        TextColor = titleStyle.TextColor,
                        FontAttributes = FontAttributes.Bold,
                        Text = Dialog.Title,
                        Margin = new Thickness(16, 12, 16, 4)
                    });
                }
                
                // A null view is skipped, so the button goes right under the title.
                if (view != null)
                {
                    stackLayout.Children.Add(view);
                }
                
                // Added last so the button stays at the bottom, under any title and view.
                stackLayout.Children.Add(bottomButton);

                Dialog.Content = Dialog.CreateFrame(stackLayout);
                await Dialog.ShowThis();
            }
        }
    }
}
