/*
 * Holds the display state of one delivery order's detail page as a set of replaceable label view
 * models plus a shipping-mark string. Each property pairs a backing field with a getter and a
 * setter that passes the assignment through the inherited SetProperty, and the class computes
 * nothing itself. No constructor fills the fields, so every property reads null until a caller
 * assigns it.
 */
using Shared.Connect.Model;
using Shared.Core.MVVM;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    /// <summary>
    /// Only assigning a whole object goes through these setters. Edits made inside a label view
    /// model that is already assigned go through that object, not through this class.
    /// </summary>
    public class OrderDetailPageProperty : BindableBase
    {
        /// <summary>
        /// The apartment number, the driver and goods notes, and the payment method use
        /// LabelVisibleViewModel rather than the plain LabelViewModel.
        /// </summary>
        private LabelVisibleViewModel _apartmentNumber;
        private LabelViewModel _recvFullName;
        private LabelViewModel _recvPhone;
        private LabelVisibleViewModel _driverNote;
        private LabelVisibleViewModel _goodsNote;
        private LabelViewModel _goodsType;
        /// <summary>
        /// Goods weight, debt and goods price use the double-typed label. The total amount uses the
        /// int-typed label, and the promotion price uses the untyped one.
        /// </summary>
        private LabelViewModel<double> _goodsWeight;
        private LabelViewModel<double> _debtMoney;
        private LabelViewModel<double> _goodsPrice;
        /// <summary>
        /// The service type is the only field that uses LabelLabelViewModel.
        /// </summary>
        private LabelLabelViewModel _serviceType;
        private LabelViewModel _orderPromotionPrice;
        private LabelVisibleViewModel _paymentMethod;
        private LabelViewModel<int> _totalAmount;
        private LabelViewModel _srcAddress;
        private LabelViewModel _dstAddress;
        /// <summary>
        /// The shipping mark is the only field held as a plain value rather than a label view
        /// model.
        /// </summary>
        private string _shippingMark;

        public LabelViewModel SrcAddress
        {
            get { return _srcAddress; }
            set { SetProperty(ref _srcAddress, value); }
        }
        public LabelViewModel DstAddress
        {
            get { return _dstAddress; }
            set { SetProperty(ref _dstAddress, value); }
        }
        public LabelViewModel RecvFullName
        {
            get { return _recvFullName; }
            set { SetProperty(ref _recvFullName, value); }
        }
        public LabelViewModel RecvPhone
        {
            get { return _recvPhone; }
            set { SetProperty(ref _recvPhone, value); }
        }
        public LabelVisibleViewModel ApartmentNumber
        {
            get { return _apartmentNumber; }
            set { SetProperty(ref _apartmentNumber, value); }
        }

        public LabelVisibleViewModel DriverNote
        {
            get { return _driverNote; }
            set { SetProperty(ref _driverNote, value); }
        }

        public LabelVisibleViewModel GoodsNote
        {
            get { return _goodsNote; }
            set { SetProperty(ref _goodsNote, value); }
        }

        public LabelViewModel GoodsType
        {
            get { return _goodsType; }
            set { SetProperty(ref _goodsType, value); }
        }

        public LabelViewModel<double> GoodsWeight
        {
            get { return _goodsWeight; }
            set { SetProperty(ref _goodsWeight, value); }
        }
        
        public LabelViewModel<double> DebtMoney
        {
            get { return _debtMoney; }
            set { SetProperty(ref _debtMoney, value); }
        }
        public LabelViewModel<double> GoodsPrice
        {
            get { return _goodsPrice; }
            set { SetProperty(ref _goodsPrice, value); }
        }

        public LabelLabelViewModel ServiceType
        {
            get { return _serviceType; }
            set { SetProperty(ref _serviceType, value); }
        }
        public LabelViewModel OrderPromotionPrice
        {
            get { return _orderPromotionPrice; }
            set { SetProperty(ref _orderPromotionPrice, value); }
        }
        public LabelVisibleViewModel PaymentMethod
        {
            get { return _paymentMethod; }
            set { SetProperty(ref _paymentMethod, value); }
        }
        public LabelViewModel<int> TotalAmount
        {
            get { return _totalAmount; }
            set { SetProperty(ref _totalAmount, value); }
        }

        /// <summary>
        /// Setting this string goes through SetProperty, the same as every label property above.
        /// </summary>
        public string ShippingMark
        {
            get { return _shippingMark; }
            set { SetProperty(ref _shippingMark, value); }
        }
    }
}
