/*
 * Shows one row per entry of SearchUtils.AddressTypeNameDic, each filled from saved favorite
 * address history, and sets the booking destination when a row is tapped. The constructor makes
 * the view its own binding context and then builds the list, either from the histories passed in
 * or from those loaded through AddressHistoryDao. Tapping a row with no saved address, or whose
 * coordinates Utils.IsOrigin flags, opens an address search whose result goes to the view model.
 * Otherwise the saved address becomes the active booking's destination and is passed on. Property
 * changes are raised both through the Grid base and through the view's own PropertyChanged event.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Search;
using Shared.Business.Models;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Connect.Constant;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.GalteTix.Book
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FavoriteAddressView : Grid, INotifyPropertyChanged
    {
        private readonly BookingFragmentViewModel _viewModel;

        private List<FavoriteAddressModel> _addHistoryList;
        public List<FavoriteAddressModel> AddHistoryList
        {
            get => _addHistoryList;
            set
            {
                _addHistoryList = value;
                OnPropertyChanged(nameof(AddHistoryList));
            }
        }

        public FavoriteAddressView(
            BookingFragmentViewModel viewModel,
            List<AddressHistory> histories = null)
        {
            _viewModel = viewModel;
            InitializeComponent();
            // Set before UpdateList so that the XAML bindings already point at this view when
            // AddHistoryList first raises its change.
            BindingContext = this;
            UpdateList(histories);
        }

        private void UpdateList(List<AddressHistory> histories)
        {
            if (histories == null) histories = AddressHistoryDao.GetFavoriteAddressHistory();
            // The dictionary's own model objects are updated in place and returned, so each call
            // overwrites their Model with the latest history.
            AddHistoryList = SearchUtils.AddressTypeNameDic.Select(pair =>
            {
                // When several histories share a type, the first one wins. When none match, Model
                // is null, and a tap on that row then opens a search.
                pair.Value.Model = histories?.FirstOrDefault(history => history.AddressType == pair.Key);
                return pair.Value;
            }).ToList();
        }

        private void ListRouteTapCommand(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs args)
        {
            // Only record rows count; taps on any other item type are ignored.
            if (args.ItemType != ItemType.Record || args.ItemData == null) return;
            var obj = args.ItemData?.CastObject<FavoriteAddressModel>();
            if (obj == null) return;
            var address = obj.Model;
            if (address == null || Utils.IsOrigin(address.AddressLatitude, address.AddressLongitude))
            {
                BookingUtils.SearchToAddress(delegate(BaAddress addressInfo)
                    {
                        _viewModel.UpdateToAddress(addressInfo);
                    },
                    obj.FavoriteSearch);
                return;
            }

            // The destination is stored in the session's active booking first, and the view model
            // then receives that same object.
            SessionStore.ActiveBooked.DstAddress = new BaAddress
            {
                Name = address.AddressName,
                FormattedAddress = address.FormatAddress,
                Lat = address.AddressLatitude,
                Lng = address.AddressLongitude
            };
            _viewModel.UpdateToAddress(SessionStore.ActiveBooked.DstAddress);
        }

        public new event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The new event hides the base one, so both are raised to reach XAML bindings and
        /// subscribers through INotifyPropertyChanged.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
