/*
 * Base full-screen modal page that dims the screen and shows a white rounded card on top.
 * Subclasses fill the protected fields, then either override Show() to build their own content or
 * go through Show(View), which passes the view through AttachSubView before ShowContent.
 * ShowContent wraps the card in a page-filling grid whose tap closes the popup when
 * CloseWhenBackgroundIsClicked is true. It sets that grid as the page Content and pushes the page
 * through NavigationModal. Dismissal is static and also goes through NavigationModal.
 */
using System;
using System.Threading.Tasks;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace Shared.Core.Dialog.ModelDialog
{
    public class ModalPopup : ContentPage
    {
        /// <summary>
        /// Applied to the card frame in CreateFrame, so it decides where the card sits vertically;
        /// Center unless a subclass changes it.
        /// </summary>
        protected LayoutOptions      VerticalOptions;
        protected string             Message;
        protected ButtonStyle        AcceptStyle;
        protected string             AcceptLabel;
        protected TitleStyle         TitleStyle;
        protected Action             AcceptAction;
        protected View               SubView;
        /// <summary>
        /// Controls both the background tap in TapGestureRecognizer_Close and the hardware back
        /// button in OnBackButtonPressed; it starts as true.
        /// </summary>
        protected bool CloseWhenBackgroundIsClicked { get; set; }

        protected ModalPopup()
        {
            VerticalOptions = LayoutOptions.Center;
            AcceptLabel     = Strings.BtnOk;
            // Turns off iOS safe-area padding so the dimmed background reaches the screen edges.
            On<iOS>().SetUseSafeArea(false);
            NavigationPage.SetHasNavigationBar(this, false);
            // In #AARRGGBB form, alpha 0x40 (64 of 255, about a quarter) over black gives a
            // translucent dim behind the card.
            BackgroundColor                 = Color.FromHex("#40000000");
            CloseWhenBackgroundIsClicked    = true;
        }

        /// <summary>
        /// The default shows nothing; subclasses that build content from their fields override it
        /// and end by calling ShowContent.
        /// </summary>
        protected virtual Task Show()
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// An async void wrapper that lets callers start the popup without awaiting it.
        /// </summary>
        public async void ShowAsync()
        {
            await Show();
        }

        /// <summary>
        /// Keeps the caller's view in SubView for OnDisappearing, lets AttachSubView decorate it,
        /// shows the result, and returns this popup once the push has been awaited.
        /// </summary>
        public async Task<ModalPopup> Show(View view)
        {
            SubView = view;
            await ShowContent(AttachSubView(view));
            return this;
        }

        public async void ShowAsync(View view)
        {
            await Show(view);
        }

        /// <summary>
        /// A hook for subclasses to wrap the view before display; the base returns it unchanged.
        /// </summary>
        protected virtual View AttachSubView(View view)
        {
            return view;
        }

        /// <summary>
        /// Handles a tap on the background; it does nothing when CloseWhenBackgroundIsClicked is
        /// false.
        /// </summary>
        protected async void TapGestureRecognizer_Close(object sender, EventArgs e)
        {
            if (!CloseWhenBackgroundIsClicked)
            {
                return;
            }

            await DismissAsync();
        }

        private Frame CreateFrame(View content)
        {
            // Gives the card its own tap recognizer with an empty handler, separate from the
            // background grid's close recognizer added in ShowContent.
            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += delegate { };
            var frame = new Frame
            {
                CornerRadius = 10,
                Margin = new Thickness(16),
                VerticalOptions   = VerticalOptions,
                Padding = new Thickness(0),
                HasShadow = false,
                Content = content,
                BackgroundColor = Color.White
            };
            frame.GestureRecognizers.Add(tapGestureRecognizer);
            return frame;
        }

        /// <summary>
        /// Builds the title and message block from Title, Message and TitleStyle, using a default
        /// TitleStyle when none is set; the title label is hidden when Title is null or empty.
        /// </summary>
        protected StackLayout CreateContent()
        {
            var titleStyle = TitleStyle ?? new TitleStyle();
            return new StackLayout
                   {
                       HorizontalOptions = LayoutOptions.CenterAndExpand,
                       Padding           = new Thickness(16, 16, 16, 0),
                       Spacing           = 0,
                       Children =
                       {
                           new Label
                           {
                               VerticalOptions   = LayoutOptions.Start,
                               HorizontalOptions = LayoutOptions.CenterAndExpand,
                               FontSize          = 19,
                               TextColor         = titleStyle.TextColor,
                               Text              = Title,
                               FontAttributes    = FontAttributes.Bold,
                               IsVisible         = !string.IsNullOrEmpty(Title)
                           },
                           new Label
                           {
                               VerticalOptions = LayoutOptions.Center,
                               FontSize        = 18,
                               TextColor       = Colors.TextColor,
                               Margin          = new Thickness(0, 10, 0, 0),
                               Text            = Message
                           }
                       }
                   };
        }

        /// <summary>
        /// Content is assigned before NavigationModal.Show, so the page is pushed with its layout
        /// in place; the grid fills the page, so taps outside the card reach the close recognizer.
        /// </summary>
        protected async Task ShowContent(View view)
        {
            var tap = new TapGestureRecognizer();
            tap.Tapped += new ClickHandler(TapGestureRecognizer_Close).Click;
            var grid = new Grid
                       {
                           Children =
                           {
                               CreateFrame(view)
                           },
                           GestureRecognizers =
                           {
                               tap
                           }
                       };
            Content = grid;
            await NavigationModal.Show(this, false);
        }

        /// <summary>
        /// Static, so it dismisses through NavigationModal rather than through any particular popup
        /// instance.
        /// </summary>
        public static async Task DismissAsync()
        {
            await NavigationModal.DismissAsync(false);
        }

        public static async void Dismiss()
        {
            await NavigationModal.DismissAsync(false);
        }

        /// <summary>
        /// Lets the displayed view react when the popup goes away, but only if it implements
        /// IOnDisappearView.
        /// </summary>
        protected override void OnDisappearing()
        {
            var iOnDisappearView = SubView as IOnDisappearView;
            iOnDisappearView?.OnDisappearView();
        }

        /// <summary>
        /// Returns true, consuming the back press, when background closing is off; otherwise it
        /// defers to the base page behavior.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return !CloseWhenBackgroundIsClicked || base.OnBackButtonPressed();
        }
    }
}
