/*
 * A Grid that lists stored address history and passes a tapped entry to the booking view model.
 * The constructor loads the history once. It sets itself as binding context so the XAML binds to
 * AddHistoryList and IsHaveHitory.
 */
using System.Collections.Generic;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Core.Extender;
using Shared.Core.Utilities;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.Book
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingHistoryView : Grid, INotifyPropertyChanged
    {
        private readonly BookingFragmentViewModel _viewModel;
        /// <summary>
        /// Hides the inherited event so bindings that subscribe through INotifyPropertyChanged get
        /// this event. OnPropertyChanged below raises both it and the base notification.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;
        private List<AddressHistory> _addHistoryList;
        public List<AddressHistory> AddHistoryList
        {
            get { return _addHistoryList; }
            set
            {
                _addHistoryList = value;
                OnPropertyChanged();
            }
        }

        private bool _isHaveHitory = false;

        public bool IsHaveHitory
        {
            get { return _isHaveHitory; }
            set
            {
                _isHaveHitory = value;
                OnPropertyChanged();
            }
        }
        
        public BookingHistoryView(BookingFragmentViewModel viewModel)
        {
            _viewModel = viewModel;
            InitializeComponent();
            // Setting the view itself as context is what lets the XAML reach AddHistoryList and
            // IsHaveHitory.
            BindingContext = this;
            GetAddressHistoryList();
        }

        private void GetAddressHistoryList()
        {
            // A null result from the DAO becomes an empty list, so the Count check below never
            // dereferences null.
            AddHistoryList = AddressHistoryDao.GetAddressHistory() ?? new List<AddressHistory>(1);

            IsHaveHitory = AddHistoryList.Count > 0;
        }

        private void ListRouteTapCommand(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs args)
        {
            // Taps on anything that is not a record row, or that carry no data, are ignored.
            if (args.ItemType != Syncfusion.ListView.XForms.ItemType.Record || args.ItemData == null)
            {
                return;
            }

            var addressHistory = args.ItemData.CastObject<AddressHistory>();

            if (addressHistory == null)
            {
                return;
            }

            // Entries whose coordinates Utils.IsOrigin flags are not sent on, so no pickup is set
            // from them.
            if (Utils.IsOrigin(addressHistory.AddressLatitude, addressHistory.AddressLongitude))
            {
                return;
            }

            _viewModel.UpdateRecentAddress(addressHistory);
        }
        
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // Raises the base Xamarin notification first, then this class's own event.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
