using System.Windows.Input;

namespace Shared.Core.MVVM
{
    /// <summary>The names that the list pages' XAML binds, beside the ones the view models use.</summary>
    public partial class WaitViewViewModel
    {
        /// <summary>The text that the WaitLayout shows with its error or empty view.</summary>
        public string ErrorAlert
        {
            get => ErrorMessage;
            set => ErrorMessage = value;
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            var alias = AliasOf(propertyName);
            if (alias != null)
            {
                base.OnPropertyChanged(alias);
            }
        }

        protected virtual string AliasOf(string propertyName)
        {
            return propertyName == nameof(ErrorMessage) ? nameof(ErrorAlert) : null;
        }
    }

    public partial class ListViewViewModel<T>
    {
        /// <summary>The SfListView's TapCommand: the tapped item goes to ItemTappedExecute.</summary>
        public ICommand ListViewTapCommand => ItemTappedCommand;

        public ICommand LoadMoreItemsCommand => LoadMoreCommand;

        public bool IsLoadingMore => IsLoadMore;

        protected override string AliasOf(string propertyName)
        {
            return propertyName == nameof(IsLoadMore) ? nameof(IsLoadingMore) : base.AliasOf(propertyName);
        }
    }

    public partial class BindableLayoutViewModel<T>
    {
        private ICommand _listViewTapCommand;

        /// <summary>The SfListView's TapCommand (its parameter is the tap's event arguments): the tapped item goes to ItemTappedExecute.</summary>
        public ICommand ListViewTapCommand => _listViewTapCommand ??= new DelegateCommand<object>(o => ItemTappedExecute(ToItem(o)), 500);

        private static T ToItem(object o)
        {
            if (o is T t)
            {
                return t;
            }

            var item = o?.GetType().GetProperty("ItemData")?.GetValue(o) ?? o?.GetType().GetProperty("Item")?.GetValue(o);
            return item is T ti ? ti : default;
        }
    }

    public partial class EntryViewModel<TModel>
    {
        private ICommand _clearCommand;

        /// <summary>The entry's clear button shows while there is text.</summary>
        public bool IsVisibilityClear => !string.IsNullOrEmpty(Text);

        public ICommand ClearCommand => _clearCommand ??= new DelegateCommand(() => Text = string.Empty);

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == nameof(Text))
            {
                base.OnPropertyChanged(nameof(IsVisibilityClear));
            }
        }
    }

    public partial class SearchWaitListViewViewModel<T>
    {
        private EntryViewModel _search;

        /// <summary>The search box: its text filters the list.</summary>
        public EntryViewModel Search => _search ??= new EntryViewModel { TextChangeExecute = text => SearchText = text };
    }
}
