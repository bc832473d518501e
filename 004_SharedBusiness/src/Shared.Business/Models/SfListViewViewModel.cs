/*
 * A bindable view model for a list. It holds the item collection, size and visibility settings,
 * and it routes taps through TapCommand to the ItemTapped callback.
 */
using System;
using System.Collections.ObjectModel;
using Shared.Core.MVVM;

namespace Shared.Business.Models
{
    public class SfListViewViewModel<T> : BindableBase
    {
        private ObservableCollection<T> _dataSet = new ObservableCollection<T>();
        /// <summary>
        /// -1 is the starting value for ItemSize, HeightRequest and WidthRequest until a caller
        /// sets them.
        /// </summary>
        private double _itemSize = -1;
        private double _heightRequest = -1;
        private double _widthRequest = -1;
        private bool _isVisible = true;

        public SfListViewViewModel(Action<T> itemTapped = null, long delay = 500)
        {
            ItemTapped = itemTapped;
            // TapCommand always calls OnTap, so replacing ItemTapped later changes what taps do.
            TapCommand = new DelegateCommand<object>(OnTap, delay);
        }

        public Action<T> ItemTapped { get; set; }

        public DelegateCommand<object> TapCommand { get; }

        public ObservableCollection<T> DataSet
        {
            get => _dataSet;
            set => SetProperty(ref _dataSet, value);
        }

        public double ItemSize
        {
            get => _itemSize;
            set => SetProperty(ref _itemSize, value);
        }

        public double HeightRequest
        {
            get => _heightRequest;
            set => SetProperty(ref _heightRequest, value);
        }

        public double WidthRequest
        {
            get => _widthRequest;
            set => SetProperty(ref _widthRequest, value);
        }

        public bool IsVisible
        {
            get => _isVisible;
            set => SetProperty(ref _isVisible, value);
        }

        private void OnTap(object args)
        {
            // The tap argument is used directly when it is a T. Otherwise a public ItemData
            // property is read by reflection, and anything else, including null, is ignored.
            if (args is T item)
                ItemTapped?.Invoke(item);
            else if (args?.GetType().GetProperty("ItemData")?.GetValue(args) is T data)
                ItemTapped?.Invoke(data);
        }
    }
}
