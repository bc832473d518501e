/*
 * Holds the bindable state of a delivery order confirmation form: addresses, receiver entries,
 * notes, goods details, service, promotion, payment and total, mostly as small view models that
 * raise change notices through SetProperty. SelectedViewModel keeps a radio list whose Checked
 * flags mark the current choice. Its popup first re-applies the active item, and a click on a
 * different key copies that item's name and value into Text and SecondText and then runs
 * AfterSelectedAction. InitList sets the starting choice. OrderAddressViewModel turns an address
 * into display text, and JEntryRequireViewModel flags required entries that are blank.
 */
using Shared.Business.Models;
using Shared.Business.Popups;
using Shared.Business.Resources;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Business.Utilities;
using Shared.Connect.Controller.OrderTrip;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;

namespace Shared.Business.Components.Branch.Delivery
{
    /// <summary>
    /// Replacing a whole child view model goes through SetProperty; edits made inside a child are
    /// not forwarded by this class.
    /// </summary>
    public class ConfirmOrderProperty : BindableBase
    {
        LabelViewModel _apartmentNumber;
        JEntryRequireViewModel _recvFullName;
        JEntryRequireViewModel _recvPhone;
        string _driverNote;
        string _goodsNote;

        SelectedViewModel<ShipGoodsTypeItemV2> _goodsType;
        LabelViewModel<double> _goodsWeight;
        LabelViewModel<double> _debtMoney;
        LabelViewModel<double> _goodsPrice;

        SelectedViewModel<OrderVehicleType> _serviceType;
        OrderPromotionViewModel _orderPromotionPrice;

        SelectedViewModel<ShipPaymentTypeItemV2> _paymentMethod;

        LabelLabelViewModel<string, double> _totalAmount;
        OrderAddressViewModel _srcAddress;
        OrderAddressViewModel _dstAddress;

        public OrderAddressViewModel SrcAddress
        {
            get => _srcAddress;
            set => SetProperty(ref _srcAddress, value);
        }
        public OrderAddressViewModel DstAddress
        {
            get => _dstAddress;
            set => SetProperty(ref _dstAddress, value);
        }

        public JEntryRequireViewModel RecvFullName
        {
            get => _recvFullName;
            set => SetProperty(ref _recvFullName, value);
        }
        public JEntryRequireViewModel RecvPhone
        {
            get => _recvPhone;
            set => SetProperty(ref _recvPhone, value);
        }

        public LabelViewModel ApartmentNumber
        {
            get => _apartmentNumber;
            set => SetProperty(ref _apartmentNumber, value);
        }

        public string DriverNote
        {
            get => _driverNote;
            set => SetProperty(ref _driverNote, value);
        }
        public string GoodsNote
        {
            get => _goodsNote;
            set => SetProperty(ref _goodsNote, value);
        }


        public SelectedViewModel<ShipGoodsTypeItemV2> GoodsType
        {
            get => _goodsType;
            set => SetProperty(ref _goodsType, value);
        }
        public LabelViewModel<double> GoodsWeight
        {
            get => _goodsWeight;
            set => SetProperty(ref _goodsWeight, value);
        }

        public LabelViewModel<double> DebtMoney
        {
            get => _debtMoney;
            set => SetProperty(ref _debtMoney, value);
        }
        public LabelViewModel<double> GoodsPrice
        {
            get => _goodsPrice;
            set => SetProperty(ref _goodsPrice, value);
        }

        public SelectedViewModel<OrderVehicleType> ServiceType
        {
            get => _serviceType;
            set => SetProperty(ref _serviceType, value);
        }
        public OrderPromotionViewModel OrderPromotionPrice
        {
            get => _orderPromotionPrice;
            set => SetProperty(ref _orderPromotionPrice, value);
        }

        public SelectedViewModel<ShipPaymentTypeItemV2> PaymentMethod
        {
            get => _paymentMethod;
            set => SetProperty(ref _paymentMethod, value);
        }

        public LabelLabelViewModel<string, double> TotalAmount
        {
            get => _totalAmount;
            set => SetProperty(ref _totalAmount, value);
        }
    }

    /// <summary>
    /// A label that doubles as a picker: Text holds the chosen item's Name and SecondText holds its
    /// Value.
    /// </summary>
    public class SelectedViewModel<T> : LabelViewModel
    {
        string _secondText;

        public string PopupTitle { get; set; }

        public string SecondText
        {
            get => _secondText;
            set => SetProperty(ref _secondText, value);
        }

        public ObservableCollection<RadioListItem<T>> DataSource { get; set; }

        public Action<RadioListItem<T>> AfterSelectedAction { get; set; }

        /// <summary>
        /// With no action given, a tap runs ShowPopup; a supplied action replaces that and is also
        /// passed to the base constructor.
        /// </summary>
        public SelectedViewModel(Action action = null) : base(action)
        {
            CommandExecute = action ?? ShowPopup;
        }

        public void ShowPopup()
        {
            // With nothing to choose from, no popup opens.
            if (DataSource is null || DataSource.Count == 0)
            {
                return;
            }

            // This also syncs Text, SecondText and the Checked flags before the popup shows, so
            // the list opens with one item marked; if none was checked, the first item becomes the
            // checked one.
            var oldActive = GetOrSetActive();

            RadioListPopup.Show(new RadioListParams<T>()
            {
                Title = PopupTitle,
                DataSource = DataSource,
                ItemClick = item => {

                    // Clicking the item that was active when the popup opened does nothing, so
                    // AfterSelectedAction runs only on a real change.
                    if (item.Key == oldActive.Key)
                    {
                        return;
                    }

                    Text = item.Name;
                    SecondText = item.Value;
                    AfterSelectedAction?.Invoke(item);
                }
            });
        }

        /// <summary>
        /// Picks the starting item: the one whose Key equals activeKey when activeKey is positive,
        /// otherwise the first item, and also the first item when no key matches. For example, keys
        /// 1, 2, 3 with activeKey 5 select key 1. A null or empty list is stored but leaves Text
        /// and SecondText untouched.
        /// </summary>
        public void InitList(ObservableCollection<RadioListItem<T>> dataSource, int activeKey = 0)
        {
            DataSource = dataSource;
            if (DataSource != null && DataSource.Count > 0)
            {
                RadioListItem<T> oldActive = null;
                if (activeKey > 0)
                {
                    oldActive = DataSource.FirstOrDefault(item => item.Key == activeKey);
                }

                if (oldActive is null)
                {
                    oldActive = DataSource[0];
                }

                SetActive(oldActive);
            }
        }

        /// <summary>
        /// Copies the item's Name and Value to the labels and makes it the only checked item,
        /// matched by Key. The matching list item also takes the passed item's Name and Value,
        /// which matters when active is a different object that shares the Key.
        /// </summary>
        public void SetActive(RadioListItem<T> active)
        {
            if (active is null)
            {
                return;
            }

            Text = active.Name;
            SecondText = active.Value;

            if (DataSource != null && DataSource.Count > 0)
            {
                foreach (var item in DataSource)
                {
                    item.Checked = item.Key == active.Key;
                    if (item.Checked)
                    {
                        item.Name = active.Name;
                        item.Value = active.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the same item as GetActive, after applying it with SetActive; it returns null
        /// and changes nothing when the list is null or empty.
        /// </summary>
        public RadioListItem<T> GetOrSetActive()
        {
            var active = GetActive();
            if (active != null)
            {
                SetActive(active);
            }
            return active;
        }

        public RadioListItem<T> GetActive()
        {
            if (DataSource is null || DataSource.Count <= 0)
            {
                return null;
            }

            // If several items are checked, the first one in list order wins.
            var active = DataSource.FirstOrDefault(item => item.Checked);
            if (active!=null)
            {
                return active;
            }
            else
            {
                active = DataSource[0];
                return active;
            }
        }


    }

    public class OrderPromotionViewModel : LabelViewModel
    {
        public PromotionStore PromotionStore { get; set; }

        /// <summary>
        /// True shows the label in red, false in the gray defined in Colors.
        /// </summary>
        public void ActiveColor(bool b)
        {
            TextColor = b ? Color.Red : Colors.ColorGray;
        }


        public OrderPromotionViewModel(Action action = null) : base(action)
        {
        }
    }

    public class OrderAddressViewModel : LabelViewModel
    {
        public BaAddress BaAddress { get; set; }
        public string PlaceHolder { get; set; } = string.Empty;

        public OrderAddressViewModel(Action action = null) : base(action)
        {
        }

        /// <summary>
        /// Stores the address and rebuilds Text from it, passing PlaceHolder to GetDisplayAddress.
        /// </summary>
        public void Update(BaAddress address)
        {
            BaAddress = address;
            Text = address.GetDisplayAddress(PlaceHolder);
        }
    }

    /// <summary>
    /// Entry that shows a required marker while its text is blank.
    /// </summary>
    public class JEntryRequireViewModel : EntryViewModel
    {
        bool _isVisibleRequire;
        /// <summary>
        /// Fixed at construction; when false, the marker starts hidden and text changes never show
        /// it.
        /// </summary>
        readonly bool _isConfigRequire;

        public bool IsVisibleRequire
        {
            get => _isVisibleRequire;
            set => SetProperty(ref _isVisibleRequire, value);
        }

        public JEntryRequireViewModel(bool isConfigRequire = true, Action action = null, long delay = 500) : base(action, delay)
        {
            _isConfigRequire = isConfigRequire;
            // The marker starts shown for required fields before any text is typed.
            IsVisibleRequire = isConfigRequire;
        }

        /// <summary>
        /// Installs the text-change handler and returns this, so the call can be chained after
        /// construction.
        /// </summary>
        public JEntryRequireViewModel SetTextChangeExecuteRequire()
        {
            TextChangeExecute = s => {

                // On a telephone keyboard, the text goes through RemoveLetter; if that changes it,
                // the result is written back to Text and used for the required check below.
                if (Keyboard == Keyboard.Telephone)
                {
                    var rs = s.RemoveLetter();
                    if (rs != s)
                    {
                        s = rs;
                        Text = s;
                    }
                }
                
                if (_isConfigRequire)
                {
                    // Whitespace-only text counts as blank, so "  " keeps the marker visible.
                    IsVisibleRequire = string.IsNullOrWhiteSpace(s);
                }
            };
            return this;
        }

     
    }

    public partial class OrderVehicleType : VehicleType
    {
        public VehicleWithPriceV3 VehicleWithPriceV3 { get; set; }
    }
}
