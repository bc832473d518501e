/*
 * Shows a popup for rating a driver on a history entry, either blank or prefilled with an earlier
 * rating, selected option and note. Each constructor hands its values to a view model that becomes
 * the binding context, and static helpers open or dismiss the popup through LfPopupPage.
 */
using System;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Shared.Core.Widget;
using Syncfusion.SfRating.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.History
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RateDriverPopup : PopupPage
    {
        public RateDriverPopup(HistoryModel history, Action callback)
        {
            InitializeComponent();
            // The callback goes to the view model unchanged; the page keeps no state of its own.
            BindingContext = new RateDriverPopupViewModel(history, callback);
        }
        public RateDriverPopup(HistoryModel history, int rating, RatingPopupModel rateSelected, string note, Action callback)
        {
            InitializeComponent();
            BindingContext = new RateDriverPopupViewModel(history, rating, rateSelected, note, callback);
        }
        public static async Task Show(HistoryModel history, Action callback)
        {
            await LfPopupPage.Show(new RateDriverPopup(history, callback));
        }
        public static async Task Show(HistoryModel history, int rating, RatingPopupModel rateSelected, string note, Action callback)
        {
            await LfPopupPage.Show(new RateDriverPopup(history, rating, rateSelected, note, callback));
        }
        /// <summary>
        /// This returns void, so callers cannot await the dismissal or catch its exceptions.
        /// </summary>
        public static async void Dismiss()
        {
            await LfPopupPage.DismissAsync();
        }
    }
}
