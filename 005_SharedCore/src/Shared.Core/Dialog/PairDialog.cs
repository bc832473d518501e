/*
 * Builds a popup with two buttons. Its chained setters each store a value on the dialog or its
 * AbstractPopup base and return the same instance. SetTheme picks one of four nested layout
 * strategies and keeps it in _defaultTheme, and Show and ShowView only forward to that strategy.
 * The strategy reads the dialog's labels, styles and actions when it shows, builds a new view
 * tree, assigns it to Content and awaits ShowThis. All four layouts send taps to the same cancel
 * and accept handlers, which may dismiss the popup and then run the configured action.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Core.Dialog
{
    /// <summary>
    /// Dialog 2個のアクションのダイアログ
    /// </summary>
    public class PairDialog : AbstractPopup
    {
        /// <summary>
        /// Text of the left button. It is private to PairDialog, so only the nested theme classes
        /// read it, each placing it in the left slot or column.
        /// </summary>
        private string _cancel;
        /// <summary>
        /// Run by the cancel tap handler with this dialog as argument; when null, a cancel tap does
        /// nothing beyond the optional dismiss.
        /// </summary>
        private Action<AbstractPopup> _cancelAction;
        /// <summary>
        /// Read only by BorderButtonTheme for the outline button's text and border colours; when
        /// null, a new ButtonStyle supplies its defaults, and the other layouts ignore it.
        /// </summary>
        private ButtonStyle _cancelStyle;
        /// <summary>
        /// Layout strategy chosen by SetTheme. Show and ShowView forward to it, so it must be set
        /// before either is called, which the constructor ensures.
        /// </summary>
        private DefaultTheme _defaultTheme;

        public PairDialog()
        {
            // Builds a strategy from whatever theme the base already holds, so a new dialog can be
            // shown without calling SetTheme; a later SetTheme call replaces it.
            SetTheme(Theme);
        }

        /// <summary>
        /// ファクトリ 毎回作ります
        /// </summary>
        /// <returns></returns>
        public static PairDialog Get()
        {
            // No caching, so each call returns an independent dialog and settings from one use are
            // not carried into the next.
            return new PairDialog();
        }

        /// <summary>
        /// 毎回新しいインスタンスを返す
        /// </summary>
        public static PairDialog Current => new PairDialog();

        /// <summary>
        /// GUIの共通設定
        /// </summary>
        public static PairDialog BorderTheme => Current.SetTheme(AbstractPopupTheme.BorderButton);

        /// <summary>
        /// タイトルを設定する
        /// </summary>
        /// <param name="title">タイトル</param>
        /// <returns></returns>
        public PairDialog SetTitle(string title)
        {
            Title = title;
            return this;
        }
        /// <summary>
        /// タイトルボタン設定する
        /// </summary>
        /// <param name="action">タイトルエリアをクリックしたときのアクション</param>
        /// <returns></returns>
        public PairDialog SetTitleAction(Action<AbstractPopup> action)
        {
            TitleAction = action;
            return this;
        }

        /// <summary>
        /// 文言を設定する
        /// </summary>
        /// <param name="message">文言</param>
        /// <returns></returns>
        public PairDialog SetMessage(string message)
        {
            // The base's SetMessageModel converts the string, while the list overload below
            // assigns the given models to Message as they are.
            SetMessageModel(message);
            return this;
        }
        /// <summary>
        /// 文言を設定する
        /// </summary>
        /// <param name="message">文言</param>
        /// <returns></returns>
        public PairDialog SetMessage(List<PopupMessageModel> message)
        {
            Message = message;
            return this;
        }


        /// <summary>
        /// タイトルを表示するかどうか
        /// </summary>
        /// <returns></returns>
        public PairDialog IsTitle(bool isTitle)
        {
            // Only stored here. BorderButtonTheme.ShowView decides whether to show a title from
            // the title text alone and does not read this flag.
            VisibleTitle = isTitle;
            return this;
        }

        /// <summary>
        /// バックグラウンドを押したときにポップアップを閉じるかどうか
        /// </summary>
        /// <param name="close">閉じるか</param>
        /// <returns></returns>
        public PairDialog SetCloseWhenBackgroundIsClicked(bool close)
        {
            CloseWhenBackgroundIsClicked = close;
            return this;
        }


        /// <summary>
        /// 右の選択肢を指定する
        /// </summary>
        /// <param name="accept">右の選択肢</param>
        /// <returns></returns>
        public PairDialog SetAcceptLabel(string accept)
        {
            AcceptLabel = accept;
            return this;
        }

        /// <summary>
        /// 右のボタンのスタイルを指定する
        /// </summary>
        /// <param name="acceptStyle">右のボタンのスタイル　NULLの場合、 Labelの装飾になる</param>
        /// <returns></returns>
        public PairDialog SetAcceptStyle(Style acceptStyle)
        {
            // Of the layouts here, only iOsTheme reads this directly, and it falls back to
            // Styles.DialogAcceptLabelIos when the value is null.
            AcceptStyle = acceptStyle;
            return this;
        }

        /// <summary>
        /// 右の選択肢を設定する
        /// </summary>
        /// <param name="acceptAction">右の選択肢のアクション</param>
        /// <returns></returns>
        public PairDialog SetAcceptAction(Action<AbstractPopup> acceptAction)
        {
            AcceptAction = acceptAction;
            return this;
        }

        /// <summary>
        /// 左の選択肢を指定する
        /// </summary>
        /// <param name="cancel">左の選択肢</param>
        /// <returns></returns>
        public PairDialog SetCancelLabel(string cancel)
        {
            _cancel = cancel;
            return this;
        }
        /// <summary>
        /// 左のボタンのスタイルを指定する
        /// </summary>
        /// <param name="cancelStyle">左のボタンのスタイル</param>
        /// <returns></returns>
        public PairDialog SetCancelStyle(ButtonStyle cancelStyle)
        {
            _cancelStyle = cancelStyle;
            return this;
        }

        /// <summary>
        /// 左の選択肢を設定する
        /// </summary>
        /// <param name="cancelAction">左の選択肢のアクション</param>
        /// <returns></returns>
        public PairDialog SetCancelAction(Action<AbstractPopup> cancelAction)
        {
            _cancelAction = cancelAction;
            return this;
        }

        /// <summary>
        /// Titleのスタイル
        /// </summary>
        /// <param name="titleStyle">スタイル</param>
        /// <returns></returns>
        public PairDialog SetTitleStyle(TitleStyle titleStyle)
        {
            TitleStyle = titleStyle;
            return this;
        }


        /// <summary>
        /// GUIの切替
        /// </summary>
        /// <param name="theme">ThemeのEnum</param>
        public PairDialog SetTheme(AbstractPopupTheme theme)
        {
            // Any enum value not tested below falls through to DefaultTheme. For example,
            // BorderButton yields a BorderButtonTheme, whose constructor also builds its
            // BorderButton helper from this dialog.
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
            // Theme is written after the strategy, so the stored enum and _defaultTheme agree. The
            // static BorderTheme property relies on this method returning the same instance.
            Theme = theme;
            return this;
        }
        /// <summary>
        /// 垂直方向のオプションを指定できる
        /// </summary>
        /// <param name="layoutOptions">オプション</param>
        /// <returns></returns>
        public PairDialog SetVerticalOptions(LayoutOptions layoutOptions)
        {
            VerticalOptions = layoutOptions;
            return this;
        }
        /// <summary>
        /// No layout work is done here. The strategy builds Content afresh on each call, so showing
        /// twice creates new views and gesture recognizers.
        /// </summary>
        public override async Task Show()
        {
            await _defaultTheme.Show();
        }

        /// <summary>
        /// Only BorderButtonTheme places the passed view; the default, iOS and Android layouts fall
        /// back to Show and drop it.
        /// </summary>
        public override async Task ShowView(View view)
        {
            await _defaultTheme.ShowView(view);
        }

        /// <summary>
        /// Sets IsAcceptDismiss, which both the accept and the cancel handler check, so it controls
        /// dismissal on either button.
        /// </summary>
        public PairDialog SetCloseWhenActionIsClicked(bool b)
        {
            IsAcceptDismiss = b;
            return this;
        }

        /// <summary>
        /// Read by BorderButtonTheme as the background of the filled accept button.
        /// </summary>
        public PairDialog SetButtonColor(Color color)
        {
            ButtonColor = color;
            return this;
        }

        /// <summary>
        /// Base strategy that holds the dialog. Subclasses override Show to change only the layout
        /// and reuse the two tap handlers, which read the dialog's actions when the tap happens.
        /// </summary>
        private class DefaultTheme
        {
            protected readonly PairDialog Dialog;
            public DefaultTheme(PairDialog dialog)
            {
                Dialog = dialog;
            }

            public virtual async Task Show()
            {
                // Each gesture wraps its handler in a ClickHandler and subscribes that wrapper's
                // Click, so taps reach the handler through the wrapper.
                var tapGestureLeft = new TapGestureRecognizer();
                tapGestureLeft.Tapped += new ClickHandler(TapGestureRecognizer_OnCancel).Click;
                var tapGestureRight = new TapGestureRecognizer();
                tapGestureRight.Tapped += new ClickHandler(TapGestureRecognizer_OnAccept).Click;
                // Message content is stacked above a row with cancel first and accept second, so
                // cancel sits on the left; the row is built by CreateStackLayoutAndroid even in
                // this default layout.
                var content = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Children =
                    {
                        Dialog.CreateContent(),
                        CreateStackLayoutAndroid(new List<View>
                        {
                            CreateCancelButton(Dialog._cancel, tapGestureLeft),
                            Dialog.CreateAcceptButton(Dialog.AcceptLabel, tapGestureRight)
                        })
                    }
                };

                Dialog.Content = Dialog.CreateFrame(content);


                await Dialog.ShowThis();
            }

            /// <summary>
            /// async void because it is an event handler, so an exception from DismissAsync or the
            /// action reaches no caller. Dismissal is awaited first, so the action runs only after
            /// DismissAsync has completed.
            /// </summary>
            protected async void TapGestureRecognizer_OnCancel(object sender, EventArgs e)
            {
                if (Dialog.IsAcceptDismiss)
                    await Widget.LfPopupPage.DismissAsync();
                Dialog._cancelAction?.Invoke(Dialog);
            }

            protected async void TapGestureRecognizer_OnAccept(object sender, EventArgs e)
            {
                if (Dialog.IsAcceptDismiss)
                    await Widget.LfPopupPage.DismissAsync();

                // The action receives this dialog. When IsAcceptDismiss is false, this handler
                // leaves the popup open.
                Dialog.AcceptAction?.Invoke(Dialog);
            }

            /// <summary>
            /// This layout has no slot for an extra view, so the argument is ignored and the normal
            /// layout is shown.
            /// </summary>
            public virtual  Task ShowView(View view)
            {
                return Show();
            }
        }

        /// <summary>
        /// Flat layout that uses labels instead of buttons, with a horizontal divider above them
        /// and a vertical divider between them.
        /// </summary>
        private class iOsTheme: DefaultTheme
        {
            public iOsTheme(PairDialog dialog) : base(dialog)
            {
            }

            public override async Task Show()
            {

                var tapGestureLeft = new TapGestureRecognizer();
                tapGestureLeft.Tapped += new ClickHandler(TapGestureRecognizer_OnCancel).Click;
                var tapGestureRight = new TapGestureRecognizer();
                tapGestureRight.Tapped += new ClickHandler(TapGestureRecognizer_OnAccept).Click;

                // Spacing 0 lets the dividers meet the content and the labels without gaps.
                var content = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Spacing = 0,
                    Children =
                    {
                        Dialog.CreateContent(),
                        new HDivider(),
                        CreateStackLayoutIos(new List<View>()
                        {
                            new Label()
                            {
                                // Both labels fill their half and have top and bottom margins of
                                // 10, so the tappable row is the text height plus 20. The cancel
                                // label always uses the fixed iOS cancel style and ignores
                                // _cancelStyle.
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                HorizontalTextAlignment = TextAlignment.Center,
                                Style = Styles.DialogCancelLabelIos,
                                Margin = new Thickness(0,10,0,10),
                                Text = Dialog._cancel,
                                GestureRecognizers = {tapGestureLeft}
                            },
                            new VDivider(),
                            new Label()
                            {
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                HorizontalTextAlignment = TextAlignment.Center,
                                Style = Dialog.AcceptStyle ?? Styles.DialogAcceptLabelIos,
                                Margin = new Thickness(0,10,0,10),
                                Text = Dialog.AcceptLabel,
                                GestureRecognizers = {tapGestureRight}
                            }
                        })
                    }
                };

                Dialog.Content = Dialog.CreateFrame(content);
                await Dialog.ShowThis();
            }
        }

        /// <summary>
        /// Layout with buttons built by the V2 helpers in a grid of two columns.
        /// </summary>
        private class AndroidTheme : DefaultTheme
        {
            public AndroidTheme(PairDialog pairDialog) : base(pairDialog)
            {
            }

            public override async Task Show()
            {
                // Two star columns share the width equally after the side margins of 12. For
                // example, a frame 300 wide leaves 276 for both columns and any spacing between
                // them.
                var buttonLayout = new Grid
                {
                    Margin = new Thickness(12, 0, 12, 12),
                    VerticalOptions = LayoutOptions.End,
                    ColumnDefinitions = new ColumnDefinitionCollection
                    {
                        new ColumnDefinition {Width = GridLength.Star},
                        new ColumnDefinition {Width = GridLength.Star}
                    }
                };

                // Here the handlers are passed straight to the V2 helpers instead of being wrapped
                // in a ClickHandler and TapGestureRecognizer. Cancel goes in column 0 and accept
                // in column 1.
                buttonLayout.Children.Add(CreateCancelButtonV2(Dialog._cancel, TapGestureRecognizer_OnCancel), 0, 0);
                buttonLayout.Children.Add(CreateAcceptButtonV2(Dialog.AcceptLabel, TapGestureRecognizer_OnAccept), 1, 0);

                var content = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Children =
                    {
                        Dialog.CreateContent(),
                        buttonLayout
                    }
                };

                Dialog.Content = Dialog.CreateFrame(content);


                await Dialog.ShowThis();
            }
        }


        /// <summary>
        /// Layout with an outlined cancel button and a filled accept button. Show takes the upper
        /// content from the BorderButton helper, while ShowView builds its own title and view
        /// content.
        /// </summary>
        private class BorderButtonTheme : DefaultTheme
        {

            /// <summary>
            /// Built once per theme from the dialog and used only by Show for the content above the
            /// buttons.
            /// </summary>
            readonly BorderButton _borderButton;


            public BorderButtonTheme(PairDialog dialog) : base(dialog)
            {
                _borderButton = new BorderButton(dialog);
            }

            public override async Task Show()
            {
                var tapGestureLeft = new TapGestureRecognizer();
                tapGestureLeft.Tapped += new ClickHandler(TapGestureRecognizer_OnCancel).Click;
                var tapGestureRight = new TapGestureRecognizer();
                tapGestureRight.Tapped += new ClickHandler(TapGestureRecognizer_OnAccept).Click;



                // Margins of 16 and column spacing of 16 around two star columns. For example, an
                // area 300 wide gives each button (300 - 32 - 16) / 2 = 126 units.
                var buttonLayout = new Grid
                {
                    Margin = new Thickness(16, 16, 16, 16),
                    VerticalOptions = LayoutOptions.End,
                    ColumnSpacing = 16,
                    ColumnDefinitions = new ColumnDefinitionCollection
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Star }
                    }
                };

                // When no cancel style is set, a fresh ButtonStyle replaces it, so its default
                // colours apply and no null is dereferenced.
                var cancelButtonStyle = Dialog._cancelStyle ?? new ButtonStyle();
                var buttonCancel = new OutLineButton()
                {
                    Text = Dialog._cancel,
                    TextColor = cancelButtonStyle.TextColor,
                    BorderColor = cancelButtonStyle.BorderColor,
                    GestureRecognizers =
                    {
                        tapGestureLeft
                    }
                };



                buttonLayout.Children.Add(buttonCancel, 0, 0);
                // The accept button takes ButtonColor as its background; AcceptStyle is not read
                // in this layout.
                buttonLayout.Children.Add(new FillButton()
                {
                    Text = Dialog.AcceptLabel,
                    BackgroundColor = Dialog.ButtonColor,
                    GestureRecognizers =
                    {
                        tapGestureRight
                    }
                }, 1, 0);


                var content = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Children =
                    {
                        _borderButton.CreateContent(),
                        buttonLayout
                    }
                };

                Dialog.Content = Dialog.CreateFrame(content);

                await Dialog.ShowThis();
            }

            /// <summary>
            /// Unlike Show, this does not add the message content. The stack holds an optional
            /// title label, the optional view and the button grid, in that order.
            /// </summary>
            public override async Task ShowView(View view)
            { 
                var tapGestureLeft = new TapGestureRecognizer();
                tapGestureLeft.Tapped += new ClickHandler(TapGestureRecognizer_OnCancel).Click;
                var tapGestureRight = new TapGestureRecognizer();
                tapGestureRight.Tapped += new ClickHandler(TapGestureRecognizer_OnAccept).Click;



                // The top margin is 4 instead of Show's 16, which keeps the buttons closer to the
                // view above; the columns split as in Show.
                var buttonLayout = new Grid
                {
                    Margin = new Thickness(16, 4, 16, 16),
                    VerticalOptions = LayoutOptions.End,
                    ColumnSpacing = 16,
                    ColumnDefinitions = new ColumnDefinitionCollection
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Star }
                    }
                };

                var cancelButtonStyle = Dialog._cancelStyle ?? new ButtonStyle();
                var buttonCancel = new OutLineButton()
                {
                    Text = Dialog._cancel,
                    TextColor = cancelButtonStyle.TextColor,
                    BorderColor = cancelButtonStyle.BorderColor,
                    GestureRecognizers =
                    {
                        tapGestureLeft
                    }
                };

                buttonLayout.Children.Add(buttonCancel, 0, 0);
                buttonLayout.Children.Add(new FillButton()
                {
                    Text = Dialog.AcceptLabel,
                    BackgroundColor = Dialog.ButtonColor,
                    GestureRecognizers =
                    {
                        tapGestureRight
                    }
                }, 1, 0);


                // Starts empty with Spacing 0, so any gaps between parts come only from the
                // children's own margins.
                var content = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.Fill,
                    Spacing = 0,
                    Children =
                    {
                    }
                };

                // TitleStyle may be unset; a new TitleStyle then supplies the text colour.
                var titleStyle = Dialog.TitleStyle ?? new TitleStyle();
                // The title label is added only when Title has text. VisibleTitle is not checked
                // here, so a null or empty title adds no label and leaves no gap.
                if (!string.IsNullOrEmpty(Dialog.Title))
                {
                    content.Children.Add(new Label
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

                // A null view is accepted and gives a dialog with just the title and the buttons.
                if (view != null)
                {
                    content.Children.Add(view);
                }

                // Added last, so the buttons sit at the bottom of the stack, below any title and
                // view.
                content.Children.Add(buttonLayout);
                
                Dialog.Content = Dialog.CreateFrame(content);

                await Dialog.ShowThis();
            }
        }
    }
}
