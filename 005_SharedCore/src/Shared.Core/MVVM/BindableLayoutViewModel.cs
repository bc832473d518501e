/*
 * Holds the item collection, the visibility flag and a tap command for a bound layout of items.
 * Each tap goes through a DelegateCommand that drops repeats within the delay and then calls
 * ItemTappedExecute, which subclasses may override instead of setting ItemTapped.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace Shared.Core.MVVM
{
    /// <summary>Items of a BindableLayout with a tap command for each item.</summary>
    public partial class BindableLayoutViewModel<T> : ViewModel
    {
        private ObservableCollection<T> _itemsSource = new ObservableCollection<T>();
        private bool _isVisible = true;

        public BindableLayoutViewModel(Action<T> itemTapped = null, long delay = 500)
        {
            ItemTapped = itemTapped;
            // The delay is in milliseconds and is shared by the whole list, so a tap on any item
            // within 500 ms of the last one that ran is dropped.
            ItemTappedCommand = new DelegateCommand<T>(ItemTappedExecute, delay);
        }

        public ObservableCollection<T> ItemsSource
        {
            get => _itemsSource;
            set
            {
                // Only assigning a new collection raises this; adding items raises the
                // collection's own events instead. DataSet is raised too, since it mirrors
                // ItemsSource.
                if (SetProperty(ref _itemsSource, value))
                {
                    OnPropertyChanged(nameof(DataSet));
                }
            }
        }

        /// <summary>
        /// Another name for ItemsSource; setting either one changes the same field.
        /// </summary>
        public ObservableCollection<T> DataSet
        {
            get => ItemsSource;
            set => ItemsSource = value;
        }

        public bool IsVisible
        {
            get => _isVisible;
            set => SetProperty(ref _isVisible, value);
        }

        public Action<T> ItemTapped { get; set; }

        public ICommand ItemTappedCommand { get; protected set; }

        /// <summary>A tap on an item: runs ItemTapped unless a page's view model does its own.</summary>
        public virtual void ItemTappedExecute(T item)
        {
            ItemTapped?.Invoke(item);
        }
    }

    public class BindableLayoutViewViewModel<T> : BindableLayoutViewModel<T>
    {
        public BindableLayoutViewViewModel(Action<T> itemTapped = null, long delay = 500) : base(itemTapped, delay)
        {
        }
    }
}
