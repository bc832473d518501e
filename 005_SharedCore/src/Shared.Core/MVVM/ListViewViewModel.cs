/*
 * Holds a list's items and the state that its pull-to-refresh, load-more and tap commands need. A
 * subclass fetches data and hands it over with SetSuccess or LoadMoreSuccess, then calls
 * SetAvailableItem with the size of the page it got. SetSuccess picks the no-result or the success
 * state of WaitViewViewModel from the item count. LoadMoreCommand goes through DoLoadMore, which
 * lets only one request run at a time and none after a short page, and calls the overridable
 * LoadMoreItemsRequest. SearchWaitListViewViewModel keeps every item in DataSource and rebuilds
 * DataSet from it through the base SetSuccess each time the search text or the data changes.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Shared.Core.Interface;

namespace Shared.Core.MVVM
{
    /// <summary>A list that waits for its data, refreshes by pull and loads more at its end.</summary>
    public partial class ListViewViewModel<T> : WaitViewViewModel
    {
        private ObservableCollection<T> _dataSet;
        private bool _isLoadMore;
        private bool _isAvailableItem = true;
        private bool _isVisible = true;
        private int _count;

        public ListViewViewModel()
        {
            // The tap parameter may be the item itself or the list's event arguments; ToItem turns
            // it into a T. The 500 delay drops a second tap that follows too closely.
            ItemTappedCommand = new DelegateCommand<object>(o => ItemTappedExecute(ToItem(o)), 500);
            // No delay is passed here; overlapping loads are stopped instead by the IsLoadMore
            // check in DoLoadMore.
            LoadMoreCommand = new DelegateCommand<object>(async o => await DoLoadMore(o));
        }

        public ObservableCollection<T> DataSet
        {
            get => _dataSet;
            set => SetProperty(ref _dataSet, value);
        }

        public bool IsVisible
        {
            get => _isVisible;
            set => SetProperty(ref _isVisible, value);
        }

        /// <summary>The number of items that the list (or its tab) counts.</summary>
        public int Count
        {
            get => _count;
            set => SetProperty(ref _count, value);
        }

        public bool IsLoadMore
        {
            get => _isLoadMore;
            set => SetProperty(ref _isLoadMore, value);
        }

        /// <summary>False when the last page came back short: nothing more to load.</summary>
        public bool IsAvailableItem
        {
            get => _isAvailableItem;
            set => SetProperty(ref _isAvailableItem, value);
        }

        /// <summary>
        /// Alias of IsAvailableItem with no field of its own.
        /// </summary>
        public bool AvailableItem
        {
            get => IsAvailableItem;
            set => IsAvailableItem = value;
        }

        public int PageSize { get; set; } = 10;

        /// <summary>
        /// SetAvailableItem compares a page's count against this value; override it when the
        /// threshold is not PageSize.
        /// </summary>
        protected virtual int GetPageSize()
        {
            return PageSize;
        }

        public ICommand ItemTappedCommand { get; protected set; }

        public ICommand LoadMoreCommand { get; protected set; }

        public virtual void ItemTappedExecute(T item)
        {
        }

        /// <summary>
        /// Does nothing by default; an override fetches the next page and passes it to
        /// LoadMoreSuccess.
        /// </summary>
        protected virtual Task LoadMoreItemsRequest(object obj)
        {
            return Task.CompletedTask;
        }

        public virtual void SetSuccess(IEnumerable<T> items)
        {
            // A passed ObservableCollection becomes DataSet as the same instance, and any other
            // sequence is copied. Null becomes an empty collection.
            DataSet = items as ObservableCollection<T> ?? new ObservableCollection<T>(items ?? Enumerable.Empty<T>());
            // With no items the list shows its no-result state rather than an empty success, e.g.
            // a search that returns zero rows.
            if (DataSet.Count == 0)
            {
                SetNoResult();
                return;
            }

            SetSuccess();
        }

        public void SetDataSuccess(IEnumerable<T> items)
        {
            SetSuccess(items);
        }

        public virtual void LoadMoreSuccess(IEnumerable<T> items)
        {
            // With no DataSet yet, the page is handled as a first load.
            if (DataSet == null)
            {
                SetSuccess(items);
                return;
            }

            // Items are appended one by one to the existing collection, so a bound list grows in
            // place rather than being replaced.
            foreach (var item in items ?? Enumerable.Empty<T>())
            {
                DataSet.Add(item);
            }

            SetSuccess();
        }

        public void SetAvailableItem(int? count)
        {
            // Example with PageSize 10: a page of 10 keeps load-more on, a page of 7 turns it off,
            // and a null count also turns it off.
            IsAvailableItem = count.HasValue && count.Value >= GetPageSize();
        }

        public void LoadMoreAndRefreshComplete()
        {
            // Clears both flags so the refresh and load-more spinners stop, whichever one was
            // running.
            IsRefreshing = false;
            IsLoadMore = false;
        }

        protected override void RetryErrorExecute()
        {
            // The waiting view shows first, then the refresh starts without being awaited.
            SetWaiting();
            _ = DoRefresh();
        }

        private async Task DoLoadMore(object obj)
        {
            // Ignores a request while one is running or after a short page, so repeated
            // end-of-list events send only one request.
            if (IsLoadMore || !IsAvailableItem)
            {
                return;
            }

            IsLoadMore = true;
            try
            {
                await LoadMoreItemsRequest(obj);
            }
            finally
            {
                // Runs even when the request throws, so a failure does not leave loading stuck on;
                // the exception still goes on to the caller.
                IsLoadMore = false;
            }
        }

        protected static T ToItem(object o)
        {
            if (o is T t)
            {
                return t;
            }

            // Reflection reads a public Item property, then ItemData, from the event arguments.
            // With neither, or when the value is not a T, the result is default.
            var item = o?.GetType().GetProperty("Item")?.GetValue(o) ?? o?.GetType().GetProperty("ItemData")?.GetValue(o);
            return item is T ti ? ti : default;
        }
    }

    /// <summary>
    /// Adds nothing; the name marks a list that starts in the waiting state.
    /// </summary>
    public class WaitListViewViewModel<T> : ListViewViewModel<T>
    {
    }

    /// <summary>A waiting list filtered by the text typed in its search box.</summary>
    public partial class SearchWaitListViewViewModel<T> : WaitListViewViewModel<T> where T : ITextSearched
    {
        private string _searchText;
        private ObservableCollection<T> _dataSource = new ObservableCollection<T>();

        public string SearchText
        {
            get => _searchText;
            set
            {
                // Filters again only when SetProperty reports a new value, so setting the same
                // text does no work.
                if (SetProperty(ref _searchText, value))
                {
                    Filter();
                }
            }
        }

        /// <summary>All the items, before the search text filters them into DataSet.</summary>
        public ObservableCollection<T> DataSource
        {
            get => _dataSource;
            set => SetProperty(ref _dataSource, value);
        }

        public override void SetSuccess(IEnumerable<T> items)
        {
            // Only DataSource takes the full set. DataSet is built by Filter.
            DataSource = items as ObservableCollection<T> ?? new ObservableCollection<T>(items ?? Enumerable.Empty<T>());
            Filter();
        }

        /// <summary>
        /// New items go to the full set and the filter runs again, which replaces DataSet with a
        /// new collection instead of appending to it.
        /// </summary>
        public override void LoadMoreSuccess(IEnumerable<T> items)
        {
            if (DataSource == null)
            {
                SetSuccess(items);
                return;
            }

            foreach (var item in items ?? Enumerable.Empty<T>())
            {
                DataSource.Add(item);
            }

            Filter();
        }

        protected virtual void Filter()
        {
            // Trimmed and lower-cased on both sides, so a search for " Ha " matches an item whose
            // searched text is "HANOI".
            var text = _searchText?.Trim().ToLower();
            var all = DataSource ?? new ObservableCollection<T>();
            // Empty or blank text keeps every item. An item with null TextSearched matches no
            // search text.
            var items = string.IsNullOrEmpty(text) ? all.ToList() : all.Where(i => i.TextSearched?.ToLower().Contains(text) == true).ToList();
            // The filtered list goes through the base SetSuccess, so a search with no match shows
            // the no-result state.
            base.SetSuccess(items);
        }
    }
}
