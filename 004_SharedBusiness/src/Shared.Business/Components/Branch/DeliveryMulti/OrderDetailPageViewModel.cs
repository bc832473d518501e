/*
 * Runs the detail screen for one scheduled delivery order: it fills display labels from the order
 * and picks a status-specific process object that decides which action buttons show and what they
 * do. UpdateParam stores the parameter and order, then InitProcess chooses a process from the
 * multi-order config flag and the trip status, calls its OnCreateView to set button visibility and
 * text, then its UpdateDriverInfo. Both buttons forward to the current process, whose handlers
 * call the server or helpers and report the new status back through Param.UpdateStateAction.
 * Processes read the order and driver card through their owning view model, and cancelling, where
 * offered, goes through RequestCancel. OnCreateView reads the order, so it relies on UpdateParam
 * having run.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Shared.Business.Base;
using Shared.Business.Components.Branch.Delivery;
using Shared.Business.Components.History;
using Shared.Business.Components.History.HistoryOrders;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.ViewCar;
using Shared.Business.Config;
using Shared.Business.Languages;
using Shared.Business.Models;
using Shared.Business.Popups;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Utilities;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.OrderTrip;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    /// <summary>
    /// Holds the order being shown and the current process; replacing _process in InitProcess
    /// changes what both buttons do without rebinding their commands.
    /// </summary>
    public class OrderDetailPageViewModel : BaseViewModel
    {
        /// <summary>
        /// Base of the status strategies: subclasses set button state in OnCreateView and handle
        /// the two buttons, and the empty defaults mean a subclass that overrides no handler leaves
        /// that button doing nothing.
        /// </summary>
        private abstract class OrderDetailStatusProcess : IOnCreateView
        {
            protected OrderDetailPageViewModel ViewModel;

            /// <summary>
            /// These read through the owning view model on every access, so they see the order set
            /// by UpdateParam rather than a value captured at construction.
            /// </summary>
            protected ScheduleOrder ScheduleOrder => ViewModel._scheduleOrder;

            protected OrderDetailPageParam Param => ViewModel.Param;

            protected OrderTrip OrderTrip => ViewModel._scheduleOrder.OrderTrip;

            protected DriverInfoProperty DriverInfo => ViewModel.DriverInfo;

            public OrderDetailStatusProcess(OrderDetailPageViewModel viewModel)
            {
                ViewModel = viewModel;
            }

            public virtual void AcceptExecute()
            {
            }

            public virtual void CancelExecute()
            {
            }

            public virtual void OnCreateView()
            {
            }

            /// <summary>
            /// Fills the driver card only when the order carries both vehicle and driver info;
            /// otherwise the card keeps its current state, which is hidden from construction.
            /// </summary>
            public virtual void UpdateDriverInfo()
            {
                VehicleInfo vehicleInfo = ScheduleOrder.VehicleInfo;
                DriverInfo driverInfo = ScheduleOrder.DriverInfo;
                AlertEmergencyConfig mapJsonObj = ConfigParam.GetMapJsonObj<AlertEmergencyConfig>("ALERT_EMERGENCY");
                if (vehicleInfo != null && driverInfo != null)
                {
                    DriverInfo.IsVisible = true;
                    // The detail link is enabled when there is something to show: a vehicle name
                    // or colour, or any of the emergency, warning or share options;
                    // DetailDriverInfoExecute checks this flag.
                    DriverInfo.IsVisibleDetailDriverInfo =
                        !string.IsNullOrWhiteSpace(ScheduleOrder.VehicleInfo.VehicleName) ||
                        !string.IsNullOrWhiteSpace(ScheduleOrder.VehicleInfo.VehicleColor) ||
                        mapJsonObj.Emergency || mapJsonObj.Warning || mapJsonObj.Share;
                    UpdateDriverDetailV2(driverInfo, vehicleInfo);
                    // Avatar falls back in order: vehicle image, then driver avatar, then the app
                    // logo, taking the first path that IsValidImagePath accepts.
                    if (vehicleInfo.VehicleImage.IsValidImagePath())
                    {
                        DriverInfo.LinkAvatar = vehicleInfo.VehicleImage;
                    }
                    else if (driverInfo.AvatarLink.IsValidImagePath())
                    {
                        DriverInfo.LinkAvatar = driverInfo.AvatarLink;
                    }
                    else
                    {
                        DriverInfo.LinkAvatar = Images.IcAboutLogo;
                    }

                    DriverInfo.RatingNumber = BookingUtils.FormatRating(driverInfo.Rating);
                }
            }

            /// <summary>
            /// Plate followed by vehicle name when one is set, else by driver name; for plate
            /// "29A-123" and name "Vios" the line is "29A-123 - Vios". The second line is colour
            /// with seats, or car type with seats.
            /// </summary>
            private void UpdateDriverDetail(DriverInfo d, Vehicle v)
            {
                DriverInfo.DriverName = (!string.IsNullOrWhiteSpace(v.VehicleName)
                    ? (v.VehiclePlate + " - " + v.VehicleName)
                    : (v.VehiclePlate + " - " + d.Name));
                
                DriverInfo.VehicleKind = (!string.IsNullOrWhiteSpace(v.VehicleColor)
                    ? string.Format("{0} - {1} {2}", v.VehicleColor, v.SeatNumber, Strings.SeatsNumber)
                    : string.Format("{0}: {1} {2}", Strings.CarType, v.SeatNumber, Strings.SeatsNumber));
            }

            /// <summary>
            /// Name line is driver name plus trimmed vehicle number, so "An" with VehicleNo " 123 "
            /// gives "An - 123"; kind line pairs type name with colour, or with seat count when
            /// colour is blank; VehiclePlate keeps a trailing " - " separator.
            /// </summary>
            private void UpdateDriverDetailV2(DriverInfo d, Vehicle v)
            {
                DriverInfo.DriverName = d.Name + " - " + v.VehicleNo.Trim();
                DriverInfo.VehicleKind = (!string.IsNullOrWhiteSpace(v.VehicleColor)
                    ? v.VehicleTypeName + " - " + v.VehicleColor
                    : string.Format("{0} - {1} {2}", v.VehicleTypeName, v.SeatNumber, Strings.SeatsNumber));
                DriverInfo.VehiclePlate = v.VehiclePlate + " - ";
            }
        }
        
        /// <summary>
        /// Used for every status when multi-order is off in config; there is no cancel button and
        /// the driver card is never filled.
        /// </summary>
        private class OrderDetailOnlyOrderProcess : OrderDetailStatusProcess
        {
            public OrderDetailOnlyOrderProcess(OrderDetailPageViewModel viewModel) : base(viewModel)
            {
            }

            public override void OnCreateView()
            {
                ViewModel.AcceptButton.IsVisible = true;
                ViewModel.AcceptButton.Text = Strings.BtnConfirm;
                ViewModel.CancelButton.IsVisible = false;
            }

            public override void UpdateDriverInfo()
            {
            }

            /// <summary>
            /// Copies the scheduled order into the session's active booking as a goods trip,
            /// clearing shipping mark and vehicle info, then hands off to the map flow; the caller
            /// is told ReceiveOrder only from that callback.
            /// </summary>
            public override void AcceptExecute()
            {
                if (!Utils.IsNetConnected())
                {
                    Toast.Show(Strings.BookConfirmNetworkError);
                    return;
                }

                var active = SessionStore.ActiveBooked;
                var value = ScheduleOrder;
                active.SrcAddress = value.SrcAddress;
                active.DstAddress = value.DstAddress;
                active.Comment = value.Comment;
                active.PromotionStore = value.PromotionStore;
                active.UpdateDistance(value.Distance);
                active.ChildPrices = value.ChildPrices;
                // Takes the session vehicle type whose VehicleId equals the trip's ServiceId; with
                // no match FirstOrDefault yields the default, null.
                active.VehicleType = SessionStore.Current.VehicleTypes.FirstOrDefault((VehicleType type) =>
                    type.VehicleId == value.OrderTrip.ServiceId);
                active.OrderTrip = value.OrderTrip;
                active.TransportTripType = TransportTripType.Goods;
                active.OrderTrip.ShippingMark = null;
                active.VehicleInfo = null;
                BookingUtils.ShowTaxiOnMap(delegate
                {
                    Param.UpdateStateAction?.Invoke(OrderStatus.ReceiveOrder, ScheduleOrder);
                });
            }
        }
        
        /// <summary>
        /// Status None in multi-order mode: Accept submits the order, and Cancel keeps the empty
        /// base behaviour.
        /// </summary>
        private class OrderDetailOrderStatusNoneProcess : OrderDetailStatusProcess
        {
            public OrderDetailOrderStatusNoneProcess(OrderDetailPageViewModel viewModel) : base(viewModel)
            {
            }

            public override void OnCreateView()
            {
                ViewModel.AcceptButton.IsVisible = true;
                ViewModel.AcceptButton.Text = Strings.BtnConfirm;
                ViewModel.CancelButton.IsVisible = false;
            }

            /// <summary>
            /// This type check is true only for OrderDetailDeliveryOrderProcess, which inherits
            /// from here through OrderDetailSystemReceivedOrderProcess, so None and system-received
            /// orders skip the driver card.
            /// </summary>
            public override void UpdateDriverInfo()
            {
                if (this is OrderDetailDeliveryOrderProcess)
                {
                    base.UpdateDriverInfo();
                }
            }

            /// <summary>
            /// async void, so the button cannot await it; on failure only a toast is shown and the
            /// process stays as it is.
            /// </summary>
            public override async void AcceptExecute()
            {
                if (!Utils.IsNetConnected())
                {
                    Toast.Show(Strings.BookConfirmNetworkError);
                    return;
                }

                // Sends a one-item batch; on success the caller is told ReceiveOrder, but this
                // view model does not call InitProcess, so its buttons stay as they are.
                await OrderUtils.SendInitMultiTrip(new List<ScheduleOrder>()
                {
                    ScheduleOrder
                }, (code, response) =>
                {
                    Toast.Show(Strings.SentOrderFail);
                }, response =>
                {
                    Toast.Show(Strings.SentOrderSuccess);
                    Param.UpdateStateAction?.Invoke(OrderStatus.ReceiveOrder, ScheduleOrder);
                });
            }
        }
        
        /// <summary>
        /// For orders received but without a driver: Accept is relabelled "book again" yet still
        /// runs the inherited submit, and Cancel asks for confirmation first.
        /// </summary>
        private class OrderDetailSystemReceivedOrderProcess : OrderDetailOrderStatusNoneProcess
        {
            public OrderDetailSystemReceivedOrderProcess(OrderDetailPageViewModel viewModel) : base(viewModel)
            {
            }

            public override void OnCreateView()
            {
                ViewModel.AcceptButton.IsVisible = true;
                ViewModel.AcceptButton.Text = Strings.BtnBookAgain;
                ViewModel.CancelButton.IsVisible = true;
            }
            /// <summary>
            /// RequestCancel runs with no reason once the user accepts the dialog.
            /// </summary>
            public override async void CancelExecute()
            {
                await PairDialog.Get().SetMessage(Strings.BookCancelOrderDes)
                    .SetCancelLabel(Strings.BtnDismiss)
                    .SetAcceptLabel(Strings.BtnOk)
                    .SetAcceptAction(delegate
                    {
                        ViewModel.RequestCancel();
                    })
                    .Show();
            }
        }

        /// <summary>
        /// BookedTaxi status: Accept moves the trip to AcceptedDeliveryGoods, and Cancel may
        /// require a typed reason depending on car-info config.
        /// </summary>
        private class OrderDetailWaitingDriverReceiveProcess : OrderDetailStatusProcess
        {
            private readonly CarInfoConfig _carInfoConfig;

            public OrderDetailWaitingDriverReceiveProcess(OrderDetailPageViewModel viewModel) : base(viewModel)
            {
                // Config is read once when the process is created, so a later change only applies
                // after the next InitProcess.
                _carInfoConfig = ConfigParam.GetCarInfoConfig();
            }

            public override void OnCreateView()
            {
                ViewModel.AcceptButton.IsVisible = true;
                ViewModel.AcceptButton.Text = Strings.OrderDriverInfoBtn;
                ViewModel.CancelButton.IsVisible = true;
            }

            public override async void AcceptExecute()
            {
                if (!UiUtils.CheckConnection())
                {
                    return;
                }
                
                // Status updates carry the session user's phone and password plus a single trip
                // item keyed by BookId.
                var request = new UpdateMultiTripStatusRequest
                {
                    Mobile = SessionStore.User.Phone,
                    Password = SessionStore.User.Password,
                    Trips = new List<UpdateMultiTripStatusItem>()
                    {
                        new UpdateMultiTripStatusItem()
                        {
                            BookId = ScheduleOrder.BookId,
                            OrderState = OrderStatus.AcceptedDeliveryGoods
                        }
                    }
                };
                await new UpdateMultiTripStatusController()
                    .IsWaiting(true)
                    .OnSubscribe(request)
                    .OnError((code, response) =>
                    {
                        Toast.Show(Strings.SenderDeliveryFail);
                    })
                    .OnComplete(response =>
                    {
                        Toast.Show(Strings.SenderDeliverySuccess);
                        // Unlike the other handlers, success also switches this view model to the
                        // delivery process, so the buttons change in place to Complete and Cancel
                        // and the tracking item is shown.
                        Param.UpdateStateAction?.Invoke(OrderStatus.AcceptedDeliveryGoods, ScheduleOrder);
                        ViewModel.InitProcess(OrderStatus.AcceptedDeliveryGoods);
                    });
            }

            public override async void CancelExecute()
            {
                // When a reason is required, an editor popup collects it; blank or whitespace
                // input only shows a toast and sends nothing, and the confirm dialog below is
                // skipped.
                if (_carInfoConfig.IsReasonCancel)
                {
                    await LfPopupPage.Show(new EditorPopupPage(new EditorPopupParam(
                        SessionStore.ActiveBooked.Resource.EntryReasonCancel, delegate(string b)
                        {
                            if (string.IsNullOrWhiteSpace(b))
                            {
                                Toast.Show(Strings.EntryReasonCancelEmpty);
                            }
                            else
                            {
                                ViewModel.RequestCancel(b);
                            }
                        })));
                    return;
                }

                await PairDialog.Get().SetMessage(Strings.BookCancelOrderDes)
                    .SetCancelLabel(Strings.BtnDismiss)
                    .SetAcceptLabel(Strings.BtnOk)
                    .SetAcceptAction(delegate
                    {
                        ViewModel.RequestCancel();
                    })
                    .Show();
            }
        }
        
        /// <summary>
        /// Delivery in progress: Accept marks delivery ended, while Cancel's confirm dialog comes
        /// from the base chain and the UpdateDriverInfo type check passes for this class.
        /// </summary>
        private class OrderDetailDeliveryOrderProcess : OrderDetailSystemReceivedOrderProcess
        {
            public OrderDetailDeliveryOrderProcess(OrderDetailPageViewModel viewModel) : base(viewModel)
            {
            }

            public override void OnCreateView()
            {
                ViewModel.CancelButton.IsVisible = true;
                ViewModel.AcceptButton.IsVisible = true;
                ViewModel.AcceptButton.Text = Strings.BtnComplete;
            }

            public override async void AcceptExecute()
            {
                if (!UiUtils.CheckConnection())
                {
                    return;
                }
                
                var request = new UpdateMultiTripStatusRequest
                {
                    Mobile = SessionStore.User.Phone,
                    Password = SessionStore.User.Password,
                    Trips = new List<UpdateMultiTripStatusItem>()
                    {
                        new UpdateMultiTripStatusItem()
                        {
                            BookId = ScheduleOrder.BookId,
                            OrderState = OrderStatus.EndDeliveryGoods
                        }
                    }
                };
                // On success only the caller is notified of EndDeliveryGoods; the process is not
                // changed here, and errors show a generic server-connection toast.
                await new UpdateMultiTripStatusController()
                    .IsWaiting(true)
                    .OnSubscribe(request)
                    .OnError((code , response)=>
                    {
                        Toast.Show(Strings.BookConnectToServerInstability);
                    })
                    .OnComplete(response =>
                    {
                        Param.UpdateStateAction?.Invoke(OrderStatus.EndDeliveryGoods, ScheduleOrder);
                    });
            }
        }
        
        /// <summary>
        /// Set only in UpdateParam; members that dereference it without ?. assume UpdateParam has
        /// run.
        /// </summary>
        private ScheduleOrder _scheduleOrder;
        
        /// <summary>
        /// InitProcess leaves this unchanged for statuses it does not handle, so on first load such
        /// an order has no process and both buttons stay hidden as set in the constructor.
        /// </summary>
        private OrderDetailStatusProcess _process;
        public OrderDetailPageParam Param { get; set; }
        public OrderDetailPageProperty Property { get; set; }

        public LabelViewModel CancelButton { get; set; }

        public LabelViewModel AcceptButton { get; set; }
        
        public DriverInfoProperty DriverInfo { get; set; }
        
        /// <summary>
        /// Reads the current order's trip live on every access.
        /// </summary>
        private OrderTrip OldOrderTrip => _scheduleOrder.OrderTrip;

        public ToolbarItemViewModel ToolbarItem { get; set; }

        /// <summary>
        /// Buttons, driver card and toolbar item all start hidden; a process or InitProcess turns
        /// each on.
        /// </summary>
        public OrderDetailPageViewModel()
        {
            Property = new OrderDetailPageProperty();
            AcceptButton = new LabelViewModel(AcceptExecute) { IsVisible = false };
            CancelButton = new LabelViewModel(CancelExecute) { IsVisible = false };
            DriverInfo = new DriverInfoProperty()
            {
                IsVisible = false,
                CallDriverCommand = new DelegateCommand(() =>
                {
                    // The null-conditional chain hands CallPhone null when there is no order,
                    // driver or phone.
                    Utils.CallPhone(_scheduleOrder?.DriverInfo?.Phone);
                }),
                DetailDriverInfoCommand = new DelegateCommand(DetailDriverInfoExecute)
            };
            ToolbarItem = new ToolbarItemViewModel(ViewDriverExecute) { IsVisible = false };
        }

        /// <summary>
        /// Called from the page constructor; Param is read directly for Title and ScheduleOrder, so
        /// it must be non-null.
        /// </summary>
        public void UpdateParam(OrderDetailPageParam param)
        {
            Param = param;
            Title = Param.Title;
            _scheduleOrder = Param.ScheduleOrder;
            InitProcess(Param.ScheduleOrder.OrderTrip.Status);
        }

        /// <summary>
        /// The config flag wins over status; with multi-order on, None submits, the three received
        /// states offer book-again and cancel, BookedTaxi waits for the driver, and the two
        /// accepted-goods states are delivery.
        /// </summary>
        private void InitProcess(OrderStatus status)
        {
            if (!ConfigParam.GetOrderTripConfig().IsMultiOrder)
            {
                _process = new OrderDetailOnlyOrderProcess(this);
            }
            else if (status == OrderStatus.None)
            {
                _process = new OrderDetailOrderStatusNoneProcess(this);
            }
            else if (status == OrderStatus.ReceiveOrder || status == OrderStatus.SystemReceivedOrder
                     || status == OrderStatus.GoogleReceiveOrder)
            {
                _process = new OrderDetailSystemReceivedOrderProcess(this);
            }
            else if (status == OrderStatus.BookedTaxi)
            {
                _process = new OrderDetailWaitingDriverReceiveProcess(this);
                // Only the two driver-assigned branches show the tracking item, and nothing in
                // this view model hides it again.
                VisibleButtonTrackingDriver();
            }
            else if (status == OrderStatus.AcceptedDeliveryGoods || status == OrderStatus.AcceptedReturnGoods)
            {
                _process = new OrderDetailDeliveryOrderProcess(this);
                VisibleButtonTrackingDriver();
            }

            // Button setup runs before the driver card; both calls are null-guarded for when no
            // process has ever been chosen.
            _process?.OnCreateView();
            _process?.UpdateDriverInfo();
        }

        private async void VisibleButtonTrackingDriver()
        {
            // async void, so InitProcess returns at once and the item appears about half a second
            // later.
            await Task.Delay(500);
            ToolbarItem.IsVisible = true;
        }

        /// <summary>
        /// Builds every display label from the stored order and its trip.
        /// </summary>
        public override void OnCreateView()
        {
            Property.ShippingMark = _scheduleOrder.OrderTrip.ShippingMark;
            Property.SrcAddress = new LabelViewModel()
            {
                Text = _scheduleOrder.SrcAddress.FormattedAddress
            };
            Property.DstAddress = new LabelViewModel()
            {
                Text = _scheduleOrder.DstAddress.FormattedAddress
            };
            Property.RecvFullName = new LabelViewModel()
            {
                Text = OldOrderTrip.RecvFullName,
            };
            Property.RecvPhone = new LabelViewModel
            {
                Text = OldOrderTrip.RecvPhone
            };
            Property.ApartmentNumber = new LabelVisibleViewModel(OldOrderTrip.ApartmentNumber);
            Property.DriverNote = new LabelVisibleViewModel(OldOrderTrip.DriverNote);
            Property.GoodsNote = new LabelVisibleViewModel(OldOrderTrip.GoodsNote);
            Property.GoodsType = new LabelViewModel(OldOrderTrip.GoodsTypeName);
            Property.GoodsWeight = new LabelViewModel<double>(OldOrderTrip.WeightValue);
            Property.DebtMoney = new LabelViewModel<double>(OldOrderTrip.DebtMoney);
            Property.GoodsPrice = new LabelViewModel<double>(OldOrderTrip.GoodsPrice);
            Property.ServiceType = new LabelLabelViewModel
            {
                Title = OldOrderTrip.ServiceName,
                Text = Utils.FormatMoney(OldOrderTrip.ServiceFee)
            };

           
            // Null when the order has no promotion store.
            Property.OrderPromotionPrice = new LabelViewModel(_scheduleOrder.PromotionStore?.GetPromotionValueViewByOrder());
            
            Property.PaymentMethod = new LabelVisibleViewModel(OldOrderTrip.PaymentMethodName.GetLang());
            // ShowPriceDetail is passed as this label's action; its Text is the total OrderUtils
            // computes from the trip and promotion.
            Property.TotalAmount = new LabelViewModel<int>(ShowPriceDetail)
            {
                Text = OrderUtils.GetTotalMoney(OldOrderTrip, _scheduleOrder.PromotionStore)
            };
        }

        /// <summary>
        /// Rows are service fee, collected debt money, its fee, and the promotion as an orange
        /// minus row (0 without a promotion store); the popup shows the total already computed in
        /// OnCreateView rather than summing these rows.
        /// </summary>
        private void ShowPriceDetail()
        {
            List<OrderPriceDetailItem> orderDetailItems = new List<OrderPriceDetailItem>()
            {
                new OrderPriceDetailItem
                {
                    Name = OldOrderTrip.ServiceName,
                    Value = OldOrderTrip.ServiceFee
                },
                new OrderPriceDetailItem
                {
                    Name = Strings.ConfirmOrderRecvTempMoney,
                    Value = OldOrderTrip.DebtMoney
                },
                new OrderPriceDetailItem
                {
                    Name = Strings.ConfirmOrderRecvTempMoneyFee,
                    Value = OldOrderTrip.DebtMoneyFee
                },
                new OrderPriceDetailItem
                {
                    Name = Strings.ConfirmOrderPromotion,
                    Value = _scheduleOrder.PromotionStore?.MoneySale ?? 0,
                    IsMinus = true,
                    TextColor = Color.Orange
                },

            };

           LfPopupPage.Show(new OrderConfirmPriceDetailPopup(new OrderPriceDetailParams
               {
                   DataSource = orderDetailItems,
                   FixPrice = Property.TotalAmount.Text
               }));
        }
        
        /// <summary>
        /// Bound to the toolbar item; opens the driver history page with the order converted to a
        /// history entry.
        /// </summary>
        private void ViewDriverExecute()
        {
            PageMap.Next(new HistoryDriverInfoPage(HistoryUtils.ConvertScheduleOrderToHistory(_scheduleOrder)));
        }

        /// <summary>
        /// Does nothing unless UpdateDriverInfo enabled the detail flag.
        /// </summary>
        private async void DetailDriverInfoExecute()
        {
            if (!DriverInfo.IsVisibleDetailDriverInfo)
            {
                return;
            }

            await DriverInfoPopup.Show(_scheduleOrder);
        }
        
        /// <summary>
        /// Both button handlers use whichever process is current at tap time.
        /// </summary>
        private void AcceptExecute()
        {
            _process.AcceptExecute();
        }

        private void CancelExecute()
        {
            _process.CancelExecute();
        }

        /// <summary>
        /// Shared cancel for every process that offers Cancel; reason is null from confirm dialogs
        /// and the typed text from the reason popup. The state sent is always CancelledWithFee,
        /// with a waiting message while the request runs.
        /// </summary>
        private async void RequestCancel(string reason = null)
        {
            if (!UiUtils.CheckConnection())
            {
                return;
            }

            var request = new UpdateMultiTripStatusRequest
            {
                Mobile = SessionStore.User.Phone,
                Password = SessionStore.User.Password,
                Trips = new List<UpdateMultiTripStatusItem>()
                {
                    new UpdateMultiTripStatusItem
                    {
                        BookId = _scheduleOrder.BookId,
                        OrderState = OrderStatus.CancelledWithFee,
                        Comment = reason
                    }
                }
            };
            await new UpdateMultiTripStatusController()
                .IsWaiting(true)
                .SetWaitingMessage(Strings.ViewCarWaitingCancelOrder)
                .OnSubscribe(request)
                .OnError((code, response) =>
                {
                    Toast.Show(Strings.BookedTaxiCancelFail, ToastDuration.Short);
                })
                .OnComplete(response =>
                {
                    Toast.Show(Strings.BookedTaxiCancelSuccess, ToastDuration.Short);
                    Param.UpdateStateAction?.Invoke(OrderStatus.CancelledWithFee, _scheduleOrder);
                });
        }

        public override bool IsDeveloper() => false;
    }
}
