/*
 * Holds the values shown for one order's detail as bindable properties. Each property's setter
 * passes its backing field to the inherited SetProperty, and its getter returns that field. Most
 * values are strings, while notes, shipping mark, service type, total and time duration are
 * LabelViewModel or LabelLabelViewModel objects. A separate TimeDuration class below carries a
 * title, timestamp and status as plain auto-properties that never call SetProperty.
 */
using System;
using Shared.Core.MVVM;

namespace Shared.Business.Components.History.HistoryOrders
{
    /// <summary>
    /// No constructor sets any field, so every property reads null until a value is assigned.
    /// </summary>
    public class OrderDetailProperty : BindableBase
    {
        private string _apartmentNumber;
        private string _recvFullName;
        private string _recvPhone;
        private LabelViewModel _driverNote;
        private LabelViewModel _goodsNote;
        private string _goodsType;
        private string _goodsWeight;
        private string _tempMoney;
        private string _goodsPrice;
        private LabelLabelViewModel _serviceType;
        private string _orderPromotionPrice;
        private string _paymentMethod;
        private LabelLabelViewModel _totalAmount;
        private LabelLabelViewModel _timeDuration;
        private string _orderCode;
        private string _dstAddress;
        private string _srcAddress;
        private string _stateDuration;
        private LabelViewModel _shippingMark;

        /// <summary>
        /// This property's type is LabelLabelViewModel; it does not use the TimeDuration class
        /// declared at the end of this namespace, despite the shared name.
        /// </summary>
        public LabelLabelViewModel TimeDuration
        {
            get => _timeDuration;
            set => SetProperty(ref _timeDuration, value);
        }

        /// <summary>
        /// A plain string kept apart from TimeDuration, so a caller sets the two independently.
        /// </summary>
        public string StateDuration 
        {
            get => _stateDuration;
            set => SetProperty(ref _stateDuration, value);
        }

        public string RecvFullName
        {
            get => _recvFullName;
            set => SetProperty(ref _recvFullName, value);
        }

        public string RecvPhone
        {
            get => _recvPhone;
            set => SetProperty(ref _recvPhone, value);
        }

        public string ApartmentNumber
        {
            get => _apartmentNumber;
            set => SetProperty(ref _apartmentNumber, value);
        }

        /// <summary>
        /// Only replacing the whole LabelViewModel goes through SetProperty here; edits made inside
        /// the existing object are not routed through this class.
        /// </summary>
        public LabelViewModel DriverNote
        {
            get => _driverNote;
            set => SetProperty(ref _driverNote, value);
        }

        public LabelViewModel GoodsNote
        {
            get => _goodsNote;
            set => SetProperty(ref _goodsNote, value);
        }

        public string GoodsType
        {
            get => _goodsType;
            set => SetProperty(ref _goodsType, value);
        }

        public string GoodsWeight
        {
            get => _goodsWeight;
            set => SetProperty(ref _goodsWeight, value);
        }

        public string TempMoney
        {
            get => _tempMoney;
            set => SetProperty(ref _tempMoney, value);
        }

        public string GoodsPrice
        {
            get => _goodsPrice;
            set => SetProperty(ref _goodsPrice, value);
        }

        /// <summary>
        /// ServiceType, TotalAmount and TimeDuration share the LabelLabelViewModel type, unlike the
        /// string-typed price and payment fields around them.
        /// </summary>
        public LabelLabelViewModel ServiceType
        {
            get => _serviceType;
            set => SetProperty(ref _serviceType, value);
        }

        /// <summary>
        /// Stored as a string, so any number formatting happens before assignment and this class
        /// does no arithmetic on it.
        /// </summary>
        public string OrderPromotionPrice
        {
            get => _orderPromotionPrice;
            set => SetProperty(ref _orderPromotionPrice, value);
        }

        public string PaymentMethod
        {
            get => _paymentMethod;
            set => SetProperty(ref _paymentMethod, value);
        }

        public LabelLabelViewModel TotalAmount
        {
            get => _totalAmount;
            set => SetProperty(ref _totalAmount, value);
        }

        public string OrderCode
        {
            get => _orderCode;
            set => SetProperty(ref _orderCode, value);
        }

        public string DstAddress
        {
            get => _dstAddress;
            set => SetProperty(ref _dstAddress, value);
        }

        public string SrcAddress
        {
            get => _srcAddress;
            set => SetProperty(ref _srcAddress, value);
        }

        public LabelViewModel ShippingMark
        {
            get => _shippingMark;
            set => SetProperty(ref _shippingMark, value);
        }

    }

    /// <summary>
    /// Unlike OrderDetailProperty, this class does not derive from BindableBase, and its setters
    /// never call SetProperty.
    /// </summary>
    public class TimeDuration
    {
        public String Title { get; set; }
        public DateTime DateTime { get; set; }
        public String Status { get; set; }
    }
}
