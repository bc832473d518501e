/*
 * Lists the configuration entries from ConfigParam.GetMaps() as key/value pairs, filters them by
 * search text on the key, and shows a dialog with the details of a tapped entry. _configs is a
 * deferred LINQ query, so each time Items is rebuilt from it the map is read again. Filtering and
 * clearing replace Items with a new collection rather than changing the existing one.
 * VisibilityDelete is set when text changes and cleared on reset.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using Shared.Business.Config;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using Syncfusion.DataSource.Extensions;
using Syncfusion.ListView.XForms;

#endregion

namespace Shared.Business.ZDeveloper
{
    public class ConfigParamViewModel : ViewModel
    {
        private string _searchText;
        private ObservableCollection<Tuple<string, string>> _items;
        private bool _visibilityDelete;
        private readonly IEnumerable<Tuple<string, string>> _configs;

        public string SearchText
        {
            get => _searchText;
            set => SetProperty(ref _searchText, value);
        }

        public ObservableCollection<Tuple<string, string>> Items
        {
            get => _items;
            set => SetProperty(ref _items, value);
        }

        public DelegateCommand<object> ItemTapCommand { get; set; }

        public ICommand TextChangeCommand { get; set; }

        public DelegateCommand DeleteAddressCommand { get; set; }

        public bool VisibilityDelete
        {
            get => _visibilityDelete;
            set => SetProperty(ref _visibilityDelete, value);
        }

        public ConfigParamViewModel()
        {
            TextChangeCommand = new Command<string>(OnTextChange);
            ItemTapCommand = new DelegateCommand<object>(OnSelectedAddress, 500L);
            DeleteAddressCommand = new DelegateCommand(OnDeleteSearchAddress, 500L);

            // Each pair keeps only the key and the inner Value; ValueType is fetched again by key
            // when an item is tapped.
            _configs = from pair in ConfigParam.GetMaps()
                       select new Tuple<string, string>(pair.Key, pair.Value.Value);

            Items = _configs.ToObservableCollection();
        }

        private void OnTextChange(string text)
        {
            VisibilityDelete = true;
            // Both sides are upper-cased, so the match ignores case: "abc" matches a key such as
            // "MyABCKey".
            Items = _configs.Where(tuple => tuple.Item1.ToUpper().Contains(text.ToUpper())).ToObservableCollection();
        }

        private void OnDeleteSearchAddress()
        {
            // Clearing SearchText and then rebuilding Items from the full query restores the
            // unfiltered list.
            SearchText = "";
            VisibilityDelete = false;
            Items = _configs.ToObservableCollection();
        }

        private void OnSelectedAddress(object obj)
        {
            // Taps that are not on a data record are ignored.
            if (!(obj is Syncfusion.ListView.XForms.ItemTappedEventArgs args) || args.ItemType != ItemType.Record)
            {
                return;
            }

            // The key in the tapped tuple is used to look up the full map entry, which supplies
            // ValueType for the dialog.
            var item = ConfigParam.GetMaps()[((Tuple<string, string>)args.ItemData).Item1];
            UnitDialog.Get()
                .SetMessage($"{item.Key} \n" +
                            $" Nội dung: {item.Value} \n" +
                            $" Loại dữ liệu: {item.ValueType}")
                .Show();
        }

        public override void OnCreateView()
        {
        }
    }
}
