/*
 * Turns one ScheduleOrder into the bindable view models for a single row of a multi-delivery order
 * list. The constructor reads the order's trip, addresses, driver and vehicle once and fills each
 * display property. It then calls UpdateState to build the status label. Later calls to
 * UpdateState replace only that label, and only when the status actually changes. The call-driver
 * command reads ScheduleOrder when it runs, not when it is created.
 */
using System.Text;
using Shared.Business.Components.Branch.Delivery;
using Shared.Business.Components.Home.Main;
using Shared.Business.Languages;
using Shared.Business.Resources;
using Shared.Business.Storage.Bo;
using Shared.Connect.Constant;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Xamarin.Forms;
using Colors = Shared.Core.Resources.Colors;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    public class OrderListItem : BindableBase
    {
        /// <summary>
        /// Dials the driver's phone only if DriverInfo is present at the moment the command
        /// executes; otherwise it does nothing.
        /// </summary>
        public DelegateCommand CallDriverCommand { get; set; }

        private LabelViewModel<double> _price;

        public LabelViewModel<double> Price
        {
            get => _price;
            set => SetProperty(ref _price, value);
        }

        private string _serviceName;

        public string ServiceName
        {
            get => _serviceName;
            set => SetProperty(ref _serviceName, value);
        }

        private string _weightName;

        public string WeightName
        {
            get => _weightName;
            set => SetProperty(ref _weightName, value);
        }

        private IconViewModel _iconVehicle;

        public IconViewModel IconVehicle
        {
            get => _iconVehicle;
            set => SetProperty(ref _iconVehicle, value);
        }

        private LabelViewModel _srcAddress;

        public LabelViewModel SrcAddress
        {
            get => _srcAddress;
            set => SetProperty(ref _srcAddress, value);
        }

        private string _driverName;

        public string DriverName
        {
            get => _driverName;
            set => SetProperty(ref _driverName, value);
        }

        private string _vehiclePlateDisplayStr;

        public string VehiclePlateDisplayStr
        {
            get => _vehiclePlateDisplayStr;
            set => SetProperty(ref _vehiclePlateDisplayStr, value);
        }


        private LabelViewModel _dstAddress;

        public LabelViewModel DstAddress
        {
            get => _dstAddress;
            set => SetProperty(ref _dstAddress, value);
        }

        private LabelViewModel _debtMoney;

        public LabelViewModel DebtMoney
        {
            get => _debtMoney;
            set => SetProperty(ref _debtMoney, value);
        }

        private LabelViewModel _paymentMethod;

        public LabelViewModel PaymentMethod
        {
            get => _paymentMethod;
            set => SetProperty(ref _paymentMethod, value);
        }

        /// <summary>
        /// Plain auto-property with no change notification. UpdateState and CallDriverCommand read
        /// whatever order it holds when they run.
        /// </summary>
        public ScheduleOrder ScheduleOrder { get; set; }

        private CheckBoxViewModel _checkBox;

        public CheckBoxViewModel CheckBox
        {
            get => _checkBox;
            set => SetProperty(ref _checkBox, value);
        }

        private LabelViewModel<string, OrderStatusModel> _status;

        public LabelViewModel<string, OrderStatusModel> Status
        {
            get => _status;
            set => SetProperty(ref _status, value);
        }

        public OrderListItem(ScheduleOrder scheduleOrder)
        {
            // This must be assigned before UpdateState is called below, because UpdateState reads
            // ScheduleOrder.OrderTrip.ShippingMark.
            ScheduleOrder = scheduleOrder;
            CallDriverCommand = new DelegateCommand(() => { if (ScheduleOrder.DriverInfo != null) Utils.CallPhone(ScheduleOrder.DriverInfo.Phone); });
            var orderTrip = scheduleOrder.OrderTrip;

            ServiceName = orderTrip.ServiceName;
            var serviceIcon = BookingUtils.GetIconBySeatNumber(orderTrip.ServiceId);
            IconVehicle = new IconViewModel
            {
                Source = serviceIcon,
                IconColor = Colors.Primary
            };
            WeightName = Strings.MyShoppingCardWeight.Formats(orderTrip.WeightName);
            Price = new LabelViewModel<double>
            {
                Text = OrderUtils.GetTotalMoney(orderTrip, scheduleOrder.PromotionStore)
            };
            SrcAddress = new LabelViewModel
            {
                Text = scheduleOrder.SrcAddress.FormattedAddress
            };
            DstAddress = new LabelViewModel
            {
                Text = scheduleOrder.DstAddress.FormattedAddress
            };
            // A positive debt is shown in Firebrick. Zero or a negative amount uses the normal
            // dark text colour.
            DebtMoney = new LabelViewModel
            {
                Text = Utils.FormatMoney(orderTrip.DebtMoney),
                TextColor = orderTrip.DebtMoney > 0 ? Color.Firebrick : Resources.Colors.TextColorDark
            };
            // The label is hidden when the payment method name is null, empty or whitespace,
            // though its text is still computed.
            PaymentMethod = new LabelViewModel
            {
                Text = orderTrip.PaymentMethodName.GetLang(),
                IsVisible = !string.IsNullOrWhiteSpace(orderTrip.PaymentMethodName)
            };
            // Status is still null here, so the early-return guard in UpdateState is skipped and
            // the initial status label is always built.
            UpdateState(scheduleOrder.OrderTrip.Status);
            // Visibility is decided once from the order at construction; UpdateState does not
            // recompute it.
            CheckBox = new CheckBoxViewModel
            {
                IsVisible = OrderUtils.IsNewGroupStatus(scheduleOrder)
            };
            DriverName = scheduleOrder.DriverInfo?.Name;
            // The vehicle line is built only when a plate exists; otherwise VehiclePlateDisplayStr
            // stays null even if a name or colour is known. Non-empty parts are joined with " - ",
            // e.g. plate "51A-123", empty number, name "Truck", colour "Red" gives "51A-123 -
            // Truck - Red".
            if (!string.IsNullOrEmpty(scheduleOrder.VehicleInfo?.VehiclePlate))
            {
                var builder = new StringBuilder(scheduleOrder.VehicleInfo.VehiclePlate);
                if (!string.IsNullOrEmpty(scheduleOrder.VehicleInfo.VehicleNo))
                {
                    builder.Append($" - {scheduleOrder.VehicleInfo.VehicleNo}");
                }

                if (!string.IsNullOrEmpty(scheduleOrder.VehicleInfo.VehicleName))
                {
                    builder.Append($" - {scheduleOrder.VehicleInfo.VehicleName}");
                }

                if (!string.IsNullOrEmpty(scheduleOrder.VehicleInfo.VehicleColor))
                {
                    builder.Append($" - {scheduleOrder.VehicleInfo.VehicleColor}");
                }

                VehiclePlateDisplayStr = builder.ToString();
            }
        }

        /// <summary>
        /// Rebuilds the status label from OrderUtils.GetOrderStatus. The whole view model is
        /// replaced rather than edited, so SetProperty raises a change for Status.
        /// </summary>
        public void UpdateState(Connect.Controller.OrderTrip.OrderStatus status)
        {
            // Skips the rebuild when the new status equals the one already shown, so repeated
            // updates with the same status cause no property change.
            if (Status != null && status == Status.Model.Status)
            {
                return;
            }

            var statusItem = OrderUtils.GetOrderStatus(status);
            // The shipping mark, when present, prefixes the status message. For example, mark "A1"
            // with message "Delivering" gives "A1 - Delivering".
            Status = new LabelViewModel<string, OrderStatusModel>
            {
                Model = statusItem,
                Text = string.IsNullOrWhiteSpace(ScheduleOrder.OrderTrip.ShippingMark)
                    ? statusItem.Msg
                    : $"{ScheduleOrder.OrderTrip.ShippingMark} - {statusItem.Msg}",
                TextColor = statusItem.Color
            };
        }
    }
}
