/*
 * Shows a thank-you popup that lists lines of text, then, once a timer delay passes, dismisses it
 * and asks the store for a review. Show builds the popup from a trip resource or the shared
 * default strings. The constructor binds that text through a small view model and starts the
 * timer. OnDisappearing closes the timer.
 */
using System;
using System.Collections.ObjectModel;
using System.Timers;
using Plugin.StoreReview;
using Rg.Plugins.Popup.Pages;
using Shared.Business.Components.Home.Main;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Syncfusion.DataSource.Extensions;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Form {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ThankPopup : PopupPage {
        private readonly Timer _timer;

        public ThankPopup(ObservableCollection<string> content) {
            BindingContext = new ThankPopupViewModel(content);
            InitializeComponent();

            _timer = new Timer();
            // The delay is 4000 ms. When the timer fires, Action dismisses the popup first and
            // only then requests the review.
            _timer.PostDelayed(Action, 4000);
        }

        private async void Action() {
            await LfPopupPage.DismissAsync();
            await CrossStoreReview.Current.RequestReview(false);
        }

        public static async void Show(TripResource resource = null) {
            // A null resource, or a null message on it, falls back to
            // Strings.BookDoneInfoSuccessful.
            await LfPopupPage.Show(new ThankPopup((resource?.BookDoneInfoSuccessful ?? Strings.BookDoneInfoSuccessful).ToObservableCollection()));
        }

        protected override void OnDisappearing() {
            _timer?.Close();
        }
    }

    public class ThankPopupViewModel {
        public ThankPopupViewModel(ObservableCollection<string> content) {
            Content = content;
        }

        public ObservableCollection<string> Content { get; set; }
    }
}
