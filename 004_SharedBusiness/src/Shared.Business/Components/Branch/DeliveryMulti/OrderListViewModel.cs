/*
 * View model for the multi-order delivery list, which shows locally stored orders on two tabs and
 * keeps their trip status in step with the server. DataSource holds every order loaded from
 * ScheduleOrderDao for the current user's phone, while DataSet holds only the items the active tab
 * builds from it. TappedTabExecute swaps the active OrderListTabProcess, and that process receives
 * every button, tap and selection command. After OnCreateView, a RequestOrderStateProcess passes
 * server results to UpdateStatus, which moves orders to completed or new, or fills in driver and
 * vehicle data.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Shared.Business.Components.Branch.Delivery;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Models;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Business.Utilities;
using Shared.Connect;
using Shared.Connect.Controller.ApiHistory;
using Shared.Connect.Controller.OrderTrip;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Shared.Business.Components.History;
using Xamarin.Forms;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    public class OrderListViewModel : WaitListViewViewModel<OrderListItem>
    {
        private List<ScheduleOrder> _dataSource;

        /// <summary>
        /// Created in OnCreateView; the appear and disappear handlers assume it already exists.
        /// </summary>
        private RequestOrderStateProcess _orderStateProcess;

        /// <summary>
        /// Assigning a list also sets Count to its size, or 0 for null; Insert or Remove on the
        /// list leaves Count unchanged until something assigns it again.
        /// </summary>
        public List<ScheduleOrder> DataSource
        {
            get => _dataSource;
            set
            {
                _dataSource = value;
                Count = value?.Count ?? 0;
            }
        }

        public Command SelectedOneCommand { get; set; }

        public LabelViewModel<int, TabLocalProcess> TabLocalViewModel { get; set; }

        public LabelViewModel<int, TabServerProcess> TabServerViewModel { get; set; }

        public LabelViewModel<int> TabCompleteViewModel { get; set; }

        /// <summary>
        /// The active tab's process; the constructor sets it through TappedTabExecute, so it is
        /// non-null once construction ends.
        /// </summary>
        private OrderListTabProcess TabProcess { get; set; }

        public DelegateCommand<string> CallDriverCommand { get; set; }

        public AlertOrdersPopup AlertOrdersPopup { get; set; }
        public OrderListPageProperty Property { get; set; }

        /// <summary>
        /// Set by OnResume and cleared by the next OnAppearView, so a resume skips the select-all
        /// reset once.
        /// </summary>
        private bool _isResuming;

        public OrderListViewModel()
        {
            Property = new OrderListPageProperty
            {
                SelectedAll = new CheckBoxViewModel(SelectedAllExecute),
                AcceptButton = new LabelViewModel<int>(AcceptButtonExecute),
                AddCardButton = new ToolbarItemViewModel(AddCardButtonExecute)
                {
                    IconImageSource = new FontImageSource
                    {
                        Color = Color.White,
                        Glyph = "\uF217",
                        Size = 18d,
                        FontFamily = FontFamilyCore.FontAwesome5Solid
                    }
                },
                EmptyViewModel = new LabelViewModel(AddCardButtonExecute)
                {
                    Text = Strings.OrderEmpty
                },
                DeleteButton = new ToolbarItemViewModel(DeleteButtonExecute)
                {
                    IconImageSource = new FontImageSource
                    {
                        Color = Color.White,
                        Glyph = "\uF1F8",
                        Size = 18d,
                        FontFamily = FontFamilyCore.FontAwesome5Solid
                    }
                }
            };

            // Each tab's label owns its process, and each process gets this view model so it can
            // reach DataSource, DataSet and Property.
            TabLocalViewModel = new LabelViewModel<int, TabLocalProcess>(() => { TappedTabExecute(OrderListTabEnum.Local); })
            {
                Model = new TabLocalProcess(this)
            };

            TabServerViewModel = new LabelViewModel<int, TabServerProcess>(() => { TappedTabExecute(OrderListTabEnum.Server); })
            {
                Model = new TabServerProcess(this)
            };

            // The completed tab has no process; tapping it opens the history page instead of
            // switching TabProcess.
            TabCompleteViewModel = new LabelViewModel<int>(ShowHistoryPage);

            SelectedOneCommand = new Command<object>(SelectedOneExecute);

            // Must run before the tab choice below, which counts DataSource.
            InitDataSource();

            UpdateOrderNumberInCard();
            // Opens the Local tab when there are no orders or at least one passes
            // IsNewGroupStatus; otherwise it opens Server. For example, two stored orders that
            // both fail that check go to Server.
            if (DataSource.Count == 0 || DataSource.Count(item => OrderUtils.IsNewGroupStatus(item)) != 0)
            {
                TappedTabExecute(OrderListTabEnum.Local);
            }
            else
            {
                TappedTabExecute(OrderListTabEnum.Server);
            }
        }

        private void InitDataSource()
        {
            // Null and empty results both leave an empty list instead of null, so later code can
            // read DataSource.Count without a null check.
            var orderList = ScheduleOrderDao.All(SessionStore.User.Phone)?.ToList();
            if (orderList == null || orderList.Count == 0)
            {
                WaitState = WaitViewState.Empty;
                DataSource = new List<ScheduleOrder>();
            }
            else
            {
                WaitState = WaitViewState.ShowData;
                DataSource = orderList;
            }
        }


        public override void OnCreateView()
        {
            // The supplier lambda reads DataSource each time the process asks, so orders still in
            // New status are never included; the results arrive in UpdateStatus.
            _orderStateProcess = new RequestOrderStateProcess(() => DataSource.Where(order => order.OrderTrip.Status != OrderStatus.New).Select(item => item).ToList(), UpdateStatus);
            _orderStateProcess.StartImmediately();
        }

        /// <summary>
        /// Each response item is matched to a stored order by BookId, and unmatched items are
        /// skipped. Completed and New results are collected and handled after the loop, while other
        /// group statuses go to OrderGroupStatusByProcessing. For example, three matched items with
        /// Completed, New and Processing give one finished order, one new order and one in-place
        /// update.
        /// </summary>
        private void UpdateStatus(List<GetMultiTripResponseItem> list)
        {
            List<ScheduleOrder> finishList = null;
            List<ScheduleOrder> newList = null;
            if (list == null) return;
            foreach (GetMultiTripResponseItem item in list)
            {
                var first = DataSource.FirstOrDefault(order => order.BookId == item.BookId);
                if (first != null)
                {
                    if (item.OrderGroupStatus == OrderGroupStatus.Completed)
                    {
                        if (finishList == null) finishList = new List<ScheduleOrder>();
                        // The status is copied before RemoveOrder runs, so its TripedCanceled
                        // check sees the server value.
                        first.OrderTrip.Status = item.OrderStatus;
                        first.OrderTrip.GroupStatus = item.OrderGroupStatus;
                        finishList.Add(first);
                    }
                    else if (item.OrderGroupStatus == OrderGroupStatus.New)
                    {
                        if (newList == null) newList = new List<ScheduleOrder>();
                        // The status is forced to New regardless of the server's order status.
                        first.OrderTrip.Status = OrderStatus.New;
                        first.OrderTrip.GroupStatus = item.OrderGroupStatus;
                        newList.Add(first);
                    }
                    else
                    {
                        OrderGroupStatusByProcessing(first, item);
                    }
                }
            }

            // Running removal after the loop keeps every lookup above on the same DataSource,
            // since RemoveOrder replaces it. The completed badge is set to this batch's count,
            // replacing any earlier value.
            if (finishList != null)
            {
                TabProcess.RemoveOrder(finishList);
                TabCompleteViewModel.Text = finishList.Count;
            }

            if (newList != null)
            {
                // The base tab process does nothing here; only a subclass override acts on orders
                // that went back to New.
                TabProcess.AssignOrderToNew(newList);
            }
        }

        /// <summary>
        /// Acts only on Processing results. Driver and vehicle data are copied only when the local
        /// order has none and the response carries a plate or a driver name, so existing details
        /// are never overwritten.
        /// </summary>
        private void OrderGroupStatusByProcessing(ScheduleOrder first, GetMultiTripResponseItem item)
        {
            if (item.OrderGroupStatus != OrderGroupStatus.Processing) return;

            var vehicleInfoIsNull = first.VehicleInfo == null && !string.IsNullOrWhiteSpace(item.VehicleInfo?.VehiclePlate);
            if (vehicleInfoIsNull)
            {
                first.VehicleInfo ??= new VehicleInfo();
                first.VehicleInfo.VehiclePlate = item.VehicleInfo.VehiclePlate;
                first.VehicleInfo.VehicleNo = item.VehicleInfo.PrivateCode;
                first.VehicleInfo.VehicleTypeName = item.VehicleInfo.VehicleTypeName;
                first.VehicleInfo.VehicleName = item.VehicleInfo.VehicleType;
                first.VehicleInfo.VehicleImage = item.VehicleInfo.ImageLink;
                first.VehicleInfo.VehicleImage = item.VehicleInfo.ImageLink;
                first.VehicleInfo.VehicleColor = item.VehicleInfo.Color;
                first.VehicleInfo.CarType = item.VehicleInfo.SCarType;
                first.VehicleInfo.SeatNumber = item.VehicleInfo.Seat;
            }

            var driverInfoIsNull = first.DriverInfo == null && !string.IsNullOrWhiteSpace(item.DriverInfo?.DriverName);
            if (driverInfoIsNull)
            {
                first.DriverInfo ??= new DriverInfo();
                first.DriverInfo.DriverCode = item.DriverInfo.DriverCode;
                first.DriverInfo.Phone = item.DriverInfo.DriverMobile;
                first.DriverInfo.Name = item.DriverInfo.DriverName;
                first.DriverInfo.Rating = item.DriverInfo.Rating;
                first.DriverInfo.AvatarLink = item.DriverInfo.ImageLink;
            }

            // Storage is written only when something was filled in, and the trip row only when its
            // status changed, so calls that bring nothing new write nothing.
            if (vehicleInfoIsNull || driverInfoIsNull)
            {
                ScheduleOrderDao.UpdateState(first);
            }

            if (first.OrderTrip.Status != item.OrderStatus || first.OrderTrip.GroupStatus != item.OrderGroupStatus)
            {
                first.OrderTrip.Status = item.OrderStatus;
                first.OrderTrip.GroupStatus = item.OrderGroupStatus;
                OrderTripDao.Update(first.OrderTrip);
            }

            // The list item is found by Id, not BookId; an order not shown on the active tab stops
            // here with its model already updated.
            var findItem = DataSet.FirstOrDefault(listItem => listItem.ScheduleOrder.Id == first.Id);
            if (findItem == null) return;
            findItem.ScheduleOrder = first;
            findItem.DriverName = first.DriverInfo?.Name;
            if (first.VehicleInfo != null)
            {
                // Parts are joined with " - ", skipping empty ones: plate P1, number 7, no name
                // and color Red give "P1 - 7 - Red".
                StringBuilder displayBuilder = new StringBuilder(first.VehicleInfo.VehiclePlate);
                if (!string.IsNullOrEmpty(first.VehicleInfo.VehicleNo))
                {
                    displayBuilder.Append(" - ").Append(first.VehicleInfo.VehicleNo);
                }

                if (!string.IsNullOrEmpty(first.VehicleInfo.VehicleName))
                {
                    displayBuilder.Append(" - ").Append(first.VehicleInfo.VehicleName);
                }

                if (!string.IsNullOrEmpty(first.VehicleInfo.VehicleColor))
                {
                    displayBuilder.Append(" - ").Append(first.VehicleInfo.VehicleColor);
                }

                findItem.VehiclePlateDisplayStr = displayBuilder.ToString();
            }

            findItem.UpdateState(item.OrderStatus);
        }

        /// <summary>
        /// Adds one to the completed badge, unlike UpdateStatus, which sets it.
        /// </summary>
        public void IncreaseCompleteNotification()
        {
            TabCompleteViewModel.Text += 1;
        }

        /// <summary>
        /// Matches by BookId and does nothing when the status is unchanged, so repeated calls with
        /// one status write to OrderTripDao once.
        /// </summary>
        public void UpdateOrderStatus(OrderStatus status, ScheduleOrder item)
        {
            Logger.Debug("UpdateOrderStatus order.Id === ", item.Id);
            var first = DataSource.FirstOrDefault(order => order.BookId == item.BookId);
            if (first != null && first.OrderTrip.Status != status)
            {
                first.OrderTrip.Status = status;
                OrderTripDao.Update(first.OrderTrip);
                var findItem = DataSet.FirstOrDefault(listItem => listItem.ScheduleOrder.Id == first.Id);
                if (findItem != null)
                {
                    findItem.ScheduleOrder = first;
                    findItem.UpdateState(first.OrderTrip.Status);
                }
            }
        }

        public override void OnAppearView()
        {
            // A fresh appearance reselects all items on the active tab; a resume keeps the user's
            // current selection.
            if (!_isResuming)
            {
                TabProcess.SelectedAllExecute(true);
            }

            _isResuming = false;
            UpdateOrderNumberInCard();
            // Restarts the state requests that OnDisappearView stopped.
            _orderStateProcess.StartImmediately();
        }

        public override void OnResume()
        {
            _isResuming = true;
        }

        public override void OnDisappearView()
        {
            _orderStateProcess.DestroyTimer();
        }

        /// <summary>
        /// Switches the active process and tab styling, then rebuilds DataSet from DataSource and
        /// recalculates Count and the totals. Entering Local clears its badge. The delete button
        /// shows only on a non-empty Local tab; this check runs after UpdateTotalMoney and
        /// overrides whatever that set.
        /// </summary>
        public void TappedTabExecute(OrderListTabEnum tabEnum)
        {
            if (tabEnum == OrderListTabEnum.Server)
            {
                TabProcess = TabServerViewModel.Model;
                Property.AcceptButton.IsVisible = false;
                Property.SelectedAll.IsVisible = false;
                TabServerViewModel.TextColor = Shared.Core.Resources.Colors.Primary;
                TabLocalViewModel.TextColor = Resources.Colors.MenuIconInactive;
                Property.TotalMoney.IsVisible = true;
            }
            else
            {
                TabProcess = TabLocalViewModel.Model;
                Property.AcceptButton.IsVisible = true;
                Property.SelectedAll.IsVisible = true;
                TabServerViewModel.TextColor = Resources.Colors.MenuIconInactive;
                TabLocalViewModel.TextColor = Shared.Core.Resources.Colors.Primary;
                Property.TotalMoney.IsVisible = false;
                TabLocalViewModel.Text = 0;
            }

            DataSet = TabProcess.InitDataSet();
            Count = DataSet.Count;
            UpdateTotalMoney();
            if (tabEnum == OrderListTabEnum.Server || Count == 0)
            {
                Property.DeleteButton.IsVisible = false;
            }
            else
            {
                Property.DeleteButton.IsVisible = true;
            }
        }

        /// <summary>
        /// Processing orders belong to the Server tab; every other group status goes to Local.
        /// </summary>
        public void TappedTabExecute(ScheduleOrder order)
        {
            if (order.OrderTrip.GroupStatus == OrderGroupStatus.Processing)
            {
                TappedTabExecute(OrderListTabEnum.Server);
            }
            else
            {
                TappedTabExecute(OrderListTabEnum.Local);
            }
        }

        public void UpdateOrderNumberInCard()
        {
            // Sends the full DataSource size, not the active tab's count, with
            // SessionStore.Current as sender; subscribers must use the same sender type and the
            // "AddToCard" message name to receive it.
            MessagingCenter.Send(SessionStore.Current, "AddToCard", DataSource.Count);
        }

        public override void ItemTappedExecute(OrderListItem t)
        {
            TabProcess.ItemTappedExecute(t);
        }

        private void DeleteButtonExecute()
        {
            TabProcess.DeleteButtonExecute();
        }

        private void AcceptButtonExecute()
        {
            TabProcess.AcceptButtonExecute();
        }

        /// <summary>
        /// An empty DataSet resets the totals, selection and delete button and lets the tab set the
        /// empty state; otherwise data is shown and the tab computes its own total.
        /// </summary>
        public void UpdateTotalMoney()
        {
            if (DataSet.Empty())
            {
                TabProcess.SetNoResult();
                Property.TotalMoney.Text = 0;
                Property.AcceptButton.Text = 0;
                Property.SelectedAll.IsChecked = false;
                Property.DeleteButton.IsVisible = false;
                Count = 0;
            }
            else
            {
                WaitState = WaitViewState.ShowData;
                TabProcess.UpdateTotalMoney();
            }
        }

        /// <summary>
        /// Adding to the card switches to Local and goes back; booking now switches to Server and
        /// returns to this page by Id.
        /// </summary>
        private void AddCardButtonExecute()
        {
            PageMap.Next(new OrderConfirmPage(new ConfirmFragmentParam
            {
                AddToCard = (dataActionType, order) =>
                {
                    AddOrder(order);
                    TappedTabExecute(OrderListTabEnum.Local);
                    PageMap.Back();
                },
                BookNow = order =>
                {
                    AddOrder(order);
                    TappedTabExecute(OrderListTabEnum.Server);
                    PageUtils.GoToPage(Id);
                }
            }));
        }

        private void AddOrder(ScheduleOrder scheduleOrder)
        {
            // New orders go first in DataSource; DataSet and Count are refreshed only by the
            // TappedTabExecute call that each caller makes next.
            DataSource.Insert(0, scheduleOrder);
            UpdateOrderNumberInCard();
        }

        private void SelectedAllExecute()
        {
            TabProcess.SelectedAllExecute(Property.SelectedAll.IsChecked);
        }

        private void SelectedOneExecute(object o)
        {
            TabProcess.SelectedOneExecute(o);
        }

        private void ShowHistoryPage()
        {
            // Opening history clears the completed badge.
            TabCompleteViewModel.Text = 0;
            PageMap.ShowHistoryPage(
                Strings.OrderTabComplete,
                new HistoryPageParam
                {
                    FilterState = HistoryFilterStateEnum.OrderNew,
                    BookAgain = scheduleOrder =>
                    {
                        // Booking again opens the confirm page with the old order prefilled; both
                        // outcomes add the new order and return to this page by Id.
                        PageMap.Next(new OrderConfirmPage(new ConfirmFragmentParam
                        {
                            OldScheduleOrder = scheduleOrder,
                            AddToCard = (dataActionType, order) =>
                            {
                                AddOrder(order);
                                TappedTabExecute(OrderListTabEnum.Local);
                                PageUtils.GoToPage(Id);
                            },
                            BookNow = order =>
                            {
                                AddOrder(order);
                                TappedTabExecute(OrderListTabEnum.Server);
                                PageUtils.GoToPage(Id);
                            }
                        }));
                    }
                }
            );
        }

        public void ShowAlert(OrderNotifyItemViewModel model)
        {
            if (model == null) return;
            // One popup instance is created on first use and reused for later alerts.
            AlertOrdersPopup ??= new AlertOrdersPopup();
            AlertOrdersPopup.Show(model);
        }

        public override void DeveloperExecute()
        {
            PageMap.ToDeveloper();
        }

        public override bool IsDeveloper()
        {
            return false;
        }
    }
}
