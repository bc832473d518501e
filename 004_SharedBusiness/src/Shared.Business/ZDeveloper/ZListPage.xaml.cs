/*
 * Shows a Syncfusion list of ZListModel items and routes each tap: an item can first pop the page,
 * then runs its own Tapped callback or else the param's TappedItem. LoadHasSearch keeps the param
 * so the search entry can filter by TextSearched regardless of case, while Load hides the search
 * frame. Both return the page itself, so one is chained after construction.
 */
using System.Linq;
using Shared.Core.Widget;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.ZDeveloper
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ZListPage : ContentPage
    {
        /// <summary>
        /// Set only by LoadHasSearch; the search handlers read its DataSource.
        /// </summary>
        private ZListPageParam<object> _param;

        public ZListPage()
        {
            InitializeComponent();
        }

        public ZListPage LoadHasSearch(ZListPageParam<object> param)
        {
            Title = param.Title ?? "Danh sách";
            this._param = param;
            SfListViewName.ItemsSource = this._param.DataSource;

            SfListViewName.ItemTapped += (sender, e) =>
            {
                var model = (ZListModel<object>)e.ItemData;
                // The pop is requested before any callback runs, so the callback still runs as the
                // page leaves the stack.
                if (model.IsAutoBack)
                {
                    Navigation.PopAsync();
                }

                // An item's own Tapped takes precedence; the param-level TappedItem is only a
                // fallback.
                if (model.Tapped != null)
                {
                    // ReSharper disable once PossibleNullReferenceException
                    model.Tapped(model);
                }
                else
                {
                    param?.TappedItem?.Invoke((ZListModel<object>)e.ItemData);
                }
            };

            return this;
        }

        public ZListPage Load<T>(ZListPageParam<T> param)
        {
            // Search is hidden because this overload does not store the param that filtering
            // reads.
            FrameSearch.IsVisible = false;
            Title = param.Title ?? "Danh sách";
            SfListViewName.ItemsSource = param.DataSource;
            SfListViewName.ItemTapped += (sender, e) =>
            {
                var model = (ZListModel<T>)e.ItemData;
                if (model.IsAutoBack)
                {
                    Navigation.PopAsync();
                }

                if (model.Tapped != null)
                {
                    // ReSharper disable once PossibleNullReferenceException
                    model.Tapped(model);
                }
                else
                {
                    param.TappedItem?.Invoke((ZListModel<T>)e.ItemData);
                }
            };

            return this;
        }

        private void TapGestureRecognizer_OnTapped(object sender, System.EventArgs e)
        {
            // Clearing the entry raises TextChanged, which restores the full list.
            EtAddress.Text = string.Empty;
        }

        private void EtAddress_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // Empty or whitespace text shows the unfiltered source.
            if (string.IsNullOrWhiteSpace(e.NewTextValue))
            {
                SfListViewName.ItemsSource = _param.DataSource;
            }
            else
            {
                // Both sides are uppercased, so typing "ha" matches TextSearched "Hanoi".
                SfListViewName.ItemsSource = _param.DataSource
                    .Where(model => model.TextSearched.ToUpper().Contains(e.NewTextValue.ToUpper()));
            }
        }
    }
}
