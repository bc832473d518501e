/*
 * Fills a payment price summary page for a booking: bindable labels for postage, promotion,
 * customer pay and a list of surcharge rows. UpdateParam takes a list of vehicle types, builds
 * header tabs through ActiveBookProcess, and each tab switch recomputes prices from the session
 * store's active booking, passing the surcharge part to SurchargeProcess. UpdateByBookId instead
 * takes an existing booking id: CurrentTripProcess fills labels from the session store, then
 * fetches surcharge items from a controller and totals them asynchronously. All three process
 * classes write straight into the view model's Property labels, which the constructor must create
 * before any update runs.
 */
using Shared.Core.MVVM;
using System.Collections.ObjectModel;

using System;
using System.Collections.Generic;
using System.Linq;

using Shared.Business.Storage;
using Shared.Connect.Controller.OrderTrip;
using Shared.Core;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Business.Constant;
using Shared.Business.Config;

using Syncfusion.DataSource.Extensions;

using Shared.Business.Storage.Constant;
using Shared.Connect.Controller;
using Shared.Connect.Controller.PriceTable;

namespace Shared.Business.Components.Home.Confirm
{

    /// <summary>
    /// Page model holding the bindable price state, the header tabs and the route notice that the
    /// process classes fill.
    /// </summary>
    public class PaymentPricePageViewModel : ViewModel
    {
        public PaymentProperty Property { get; set; }
        public ObservableCollection<TabItemViewModel<VehicleTypeModel>> HeaderTabList { get; set; }

        public LabelViewModel RouteNotification { get; set; }

        public SurchargeProcess SurchargeProcess { get; set; }

        /// <summary>
        /// Every label is created here because the process classes assign Text and IsVisible on
        /// these instances without creating them. Promotion and waiting fee start hidden. The
        /// complete button pops the modal page.
        /// </summary>
        public PaymentPricePageViewModel() {
            Property = new PaymentProperty() {
                CompleteButton = new IconTextViewModel(async () => await PageMap.Navigation.PopModalAsync()) { Text = Strings.BtnBack },
                PromotionMoney = new LabelViewModel<double>() { IsVisible = false },
                CustomerPay = new LabelViewModel<string>(),
                Postage = new LabelViewModel<string>(),
                WaitingFee = new LabelViewModel<double>() { IsVisible = false }
            };
            RouteNotification = new LabelViewModel() { IsVisible = false };
            HeaderTabList = new ObservableCollection<TabItemViewModel<VehicleTypeModel>>();
            // Created once and shared, so every tab switch in ActiveBookProcess reuses this same
            // SurchargeProcess.
            this.SurchargeProcess = new Confirm.SurchargeProcess(this);
        }

        /// <summary>
        /// A new ActiveBookProcess is made on each call. The tab commands it creates capture it, so
        /// it stays reachable while those tabs exist. The route notice is updated independently of
        /// the vehicle list.
        /// </summary>
        public void UpdateParam(List<VehicleTypeModel> list, string routeNotifyContent) {
            ActiveBookProcess activeBookProcess = new ActiveBookProcess(this);
            activeBookProcess.UpdateList(list);

            UpdateNotifyContentByRoute(routeNotifyContent);
        }

        /// <summary>
        /// UpdateById is async void, so this returns before the surcharge request completes, and
        /// the postage and customer pay labels are filled later in its callback.
        /// </summary>
        public void UpdateByBookId(string bookId) {
            CurrentTripProcess currentTripProcess = new CurrentTripProcess(this);
            currentTripProcess.UpdateById(bookId);
        }

        /// <summary>
        /// The notice shows only for non-whitespace content. When hidden, the previous Text is left
        /// in place.
        /// </summary>
        public void UpdateNotifyContentByRoute(string routeContent) {
            RouteNotification.IsVisible = !string.IsNullOrWhiteSpace(routeContent);
            if (RouteNotification.IsVisible)
            { RouteNotification.Text = routeContent; }
        }
    }

    /// <summary>
    /// Bindable bag of page values, where each setter raises change notification through
    /// SetProperty. DataSourceFees starts empty and may be replaced wholesale in Detail mode, so
    /// bindings must follow the property change as well as the collection's own changes.
    /// </summary>
    public class PaymentProperty : BindableBase
    {
        public string CarType
        {
            get => _carType;
            set => SetProperty(ref _carType, value);
        }

        public LabelViewModel<string> Postage
        {
            get => _postage;
            set => SetProperty(ref _postage, value);
        }

        public string Distance
        {
            get => _distance;
            set => SetProperty(ref _distance, value);
        }

        public bool HasFees
        {
            get => _hasFees;
            set => SetProperty(ref _hasFees, value);
        }

        public LabelViewModel<double> PromotionMoney
        {
            get => _promotionMoney;
            set => SetProperty(ref _promotionMoney, value);
        }

        public LabelViewModel<double> WaitingFee
        {
            get => _waitingFee;
            set => SetProperty(ref _waitingFee, value);
        }

        public LabelViewModel<string> CustomerPay
        {
            get => _customerPay;
            set => SetProperty(ref _customerPay, value);
        }

        public IconTextViewModel CompleteButton
        {
            get => _completeButton;
            set => SetProperty(ref _completeButton, value);
        }

        public ObservableCollection<AdditionalFee> DataSourceFees
        {
            get => _dataSourceFees;
            set => SetProperty(ref _dataSourceFees, value);
        }

        public bool IsShowIncreaseIconInstead
        {
            get => _isShowIncreaseIconInstead;
            set => SetProperty(ref _isShowIncreaseIconInstead, value);
        }

        private ObservableCollection<AdditionalFee> _dataSourceFees = new ObservableCollection<AdditionalFee>();
        private LabelViewModel<string> _postage;
        private bool _hasFees;
        private bool _isShowIncreaseIconInstead;
        private LabelViewModel<double> _promotionMoney;
        private LabelViewModel<double> _waitingFee;
        private LabelViewModel<string> _customerPay;
        private string _distance;
        private IconTextViewModel _completeButton;
        private string _carType;
    }

    // Change active booking process
    public class ActiveBookProcess
    {
        public PaymentPricePageViewModel ViewModel;
        ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;

        public ActiveBookProcess(PaymentPricePageViewModel vm) => ViewModel = vm;

        /// <summary>
        /// Returns without changing anything on a null or empty list. Tabs are built only for two
        /// or more vehicles, each taking an integer share of the device width, e.g. 1080 / 3 = 360,
        /// and 1080 / 7 = 154 with the remainder dropped. In every non-empty case the first vehicle
        /// is shown, and with several vehicles its tab is marked active.
        /// </summary>
        public void UpdateList(List<VehicleTypeModel> list) {
            if (list == null || list.Empty())
            { return; }

            // 1. UI List
            int deviceWidth = Utils.DeviceWidth;

            if (list.Count > 1) {
                foreach (VehicleTypeModel vehicleTypeModel in list) {
                    var vm = new TabItemViewModel<VehicleTypeModel>();
                    // The lambda captures this iteration's vm, so each tab's command activates its
                    // own tab.
                    vm.Command = new DelegateCommand(() => TabItemClickExecute(vm));
                    vm.Model = vehicleTypeModel;
                    vm.Text = vehicleTypeModel.VehicleName;
                    vm.WidthRequest = deviceWidth / list.Count;

                    ViewModel.HeaderTabList.Add(vm);
                }

                ViewModel.HeaderTabList[0].IsActive = true;
            }

            // Update current
            UpdateVehicleType(list[0]);
        }

        /// <summary>
        /// Clicking the already active tab does nothing. Otherwise every tab is cleared, this one
        /// is activated, and prices are recomputed for its vehicle.
        /// </summary>
        void TabItemClickExecute(TabItemViewModel<VehicleTypeModel> vm) {
            if (vm.IsActive == false) {
                foreach (TabItemViewModel<VehicleTypeModel> vm2 in ViewModel.HeaderTabList)
                { vm2.IsActive = false; }

                vm.IsActive = true;
                UpdateVehicleType(vm.Model);
            }
        }

        void UpdateVehicleType(VehicleTypeModel vehicleTypeModel) {
            // The sale amount prefers the vehicle's own priced value, then the stored promotion,
            // then 0. Visibility depends only on whether a promotion code exists, so a code with a
            // zero amount still shows.
            ViewModel.Property.PromotionMoney.Text = vehicleTypeModel.WithPriceV3?.MoneySale ?? ActiveBooked.PromotionStore?.MoneySale ?? 0;
            ViewModel.Property.PromotionMoney.IsVisible = !string.IsNullOrWhiteSpace(ActiveBooked.PromotionStore?.Code);
            ViewModel.Property.Distance = Utils.ConvertDistanceToString(ActiveBooked.DistanceAb);
            ViewModel.Property.CarType = vehicleTypeModel.VehicleName;
            ViewModel.Title = $"{Strings.CarType}: {ViewModel.Property.CarType}";
            // Runs last because the None display mode adds the PromotionMoney.Text assigned just
            // above.
            ViewModel.SurchargeProcess.UpdateSurcharge(vehicleTypeModel);
        }
    }

    // Change current trip booking process
    public class CurrentTripProcess
    {
        public PaymentPricePageViewModel ViewModel;
        private string _bookId;

        ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;

        public CurrentTripProcess(PaymentPricePageViewModel vm) => ViewModel = vm;

        /// <summary>
        /// Labels are set synchronously from the session store, then surcharge items for bookId are
        /// requested. Here the promotion shows only when its amount is above 0. On error only a
        /// toast appears, and Postage and CustomerPay keep their earlier text.
        /// </summary>
        public async void UpdateById(string bookId) {
            ViewModel.Property.PromotionMoney.Text = ActiveBooked.PromotionStore.MoneySale;
            ViewModel.Property.PromotionMoney.IsVisible = ActiveBooked.PromotionStore.MoneySale > 0;
            ViewModel.Property.Distance = Utils.ConvertDistanceToString(ActiveBooked.DistanceAb);
            ViewModel.Property.CarType = ActiveBooked.VehicleInfo.VehicleName;
            ViewModel.Title = Strings.CarType + ": " + ViewModel.Property.CarType;

            CarTypeIncreaseGetByBookController controller = new CarTypeIncreaseGetByBookController();
            await controller.OnSubscribe(new CarTypeIncreaseGetByBookRequest {
                BookId = bookId
            })
                .OnError((code, res) => Toast.Show(Strings.CanNotGetSurchargeMoney))
                .OnComplete(response => {
                    // Each item is appended to the existing DataSourceFees and its money summed,
                    // e.g. MovePrice 50000 with items 5000 and 10000 gives Postage 50000 and
                    // CustomerPay 65000. With no items HasFees is left as it was and CustomerPay
                    // equals MovePrice.
                    int totalIncreasePrice = 0;
                    if (response.PriceIncreaseItems != null && !response.PriceIncreaseItems.Empty()) {
                        response.PriceIncreaseItems.ForEach(item => {
                            ViewModel.Property.DataSourceFees.Add(new AdditionalFee().UpdateData(item));
                            totalIncreasePrice += item.IncreaseMoney;
                        });
                        ViewModel.Property.HasFees = true;
                    }
                    ViewModel.Property.Postage.Text = Utils.FormatMoneyByThousand(response.MovePrice);
                    ViewModel.Property.CustomerPay.Text = Utils.FormatMoneyByThousand(response.MovePrice + totalIncreasePrice);
                });
        }

    }

    /// <summary>
    /// Display row for one surcharge item. UpdateData returns the same instance so it can be used
    /// inline in Add and Select.
    /// </summary>
    public class AdditionalFee
    {
        public bool IsEditPrice { get; set; }
        public int FeeTypeId { get; set; }
        public string FeeTypeName { get; set; }
        public int Value { get; set; }
        public int MaxValue { get; set; }

        public string MaxValueDisplay { get; set; }

        #region PRICE EDIT

        public string BookId { get; set; }
        public double Percent { get; set; }
        public string PercentDisplay { get; set; }

        #endregion

        /// <summary>
        /// Per-instance map from surcharge group to its localized label.
        /// </summary>
        Dictionary<IncreaseGroupEnum, string> TypeNameDictionary = new Dictionary<IncreaseGroupEnum, string> {
            { IncreaseGroupEnum.None, Strings.IncreseGroupNone },
            { IncreaseGroupEnum.Weather, Strings.IncreseGroupWeather },
            { IncreaseGroupEnum.Weight, Strings.IncreseGroupWeight },
            { IncreaseGroupEnum.Time, Strings.IncreseGroupTime },
            { IncreaseGroupEnum.Debit, Strings.IncreseGroupDebit },
            { IncreaseGroupEnum.ProductType, Strings.IncreseGroupProductType },
            { IncreaseGroupEnum.LandMark, Strings.IncreseGroupLandmark },
            { IncreaseGroupEnum.Other, Strings.IncreseGroupOther }
        };

        public AdditionalFee UpdateData(PriceIncreaseItem item) {
            // When the group lookup yields null, the label for the None group is used instead.
            FeeTypeName = TypeNameDictionary.TryGet(item.IncreaseGroup) ?? TypeNameDictionary.TryGet(IncreaseGroupEnum.None);
            Value = item.IncreaseMoney;
            MaxValue = item.IncreaseMaxMoney;
            // A max display is set only for a positive maximum that differs from the value, e.g.
            // Value 5000 and MaxValue 10000 gives a dash followed by the formatted 10000.
            // Otherwise MaxValueDisplay is not assigned here.
            if (MaxValue > 0 && MaxValue != Value) {
                MaxValueDisplay = $"-{Utils.FormatMoneyByThousand(MaxValue)}";
            }
            // Percent items keep the percent and a suffix such as " (10%)". Other types reset
            // both, so a reused instance carries no stale percent.
            if (item.IncreaseType == IncreaseTypeEnum.Percent) {
                Percent = item.IncreasePercent;
                PercentDisplay = $" ({item.IncreasePercent}%)";
            } else {
                Percent = 0;
                PercentDisplay = string.Empty;
            }
            return this;
        }
    }



    /// <summary>
    /// Shows a vehicle's surcharges in one of three ways chosen by the configured display type,
    /// reading increase prices from the session's active booking.
    /// </summary>
    public class SurchargeProcess
    {
        private PaymentPricePageViewModel ViewModel;
        private ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;

        public SurchargeProcess(PaymentPricePageViewModel vm) => ViewModel = vm;

        public void UpdateSurcharge(VehicleTypeModel vehicleTypeModel) {
            // Update danh sach popup phu thu
            // Step 1: Lay display type
            SurchargeConfigEnum displayType = ConfigParam.GetSurchargeConfig().DisplayType;

            // Step 2: Lay phu thu tuong ung
            var increaseItem = ActiveBooked.CarTypeIncreasePrices?
                .FirstOrDefault(item => item.CarType == vehicleTypeModel.Model?.VehicleId);

            // Step 3: Form lai data phu thu de show UI
            var movePrice = ConfirmProcess.FormatGoPriceOfAllVehicle(ActiveBooked.DistanceAb, increaseItem, true);

            switch (displayType) {

                // No surcharge display. Price falls back from the vehicle's price to the increase
                // item's price to 0. Postage adds the promotion amount, e.g. price 60000 with
                // promotion 10000 gives Postage 70000 (also stored as its Model) and CustomerPay
                // 60000.
                case SurchargeConfigEnum.None:
                    ViewModel.Property.DataSourceFees.Clear();
                    ViewModel.Property.HasFees = false;

                    // - can hien tai xe dang chon do
                    // - move price = vehicle.WithPriceV3?.Price ?? 7k
                    // - customer pay = price + promotionprice
                    var price = vehicleTypeModel.WithPriceV3?.Price ?? increaseItem?.Price ?? 0;
                    var total = (price + ViewModel.Property.PromotionMoney?.Text).GetValueOrDefault();
                    ViewModel.Property.Postage.Model = total;
                    ViewModel.Property.Postage.Text = Utils.FormatMoneyByThousand(total);
                    ViewModel.Property.CustomerPay.Text = Utils.FormatMoneyByThousand(price);
                    break;

                // Icon mode clears the fee rows and only flags the increase icon when the matched
                // item has increases. Customer pay comes from the vehicle's estimate text, which
                // may be null.
                case SurchargeConfigEnum.Icon:
                    // - Show icon
                    ViewModel.Property.Postage.Text = movePrice;
                    ViewModel.Property.CustomerPay.Text = vehicleTypeModel.PriceEstimate?.Text;
                    ViewModel.Property.DataSourceFees.Clear();
                    ViewModel.Property.HasFees = false;
                    if (increaseItem != null && !increaseItem.PriceIncreases.Empty())
                    { ViewModel.Property.IsShowIncreaseIconInstead = true; }
                    else
                    { ViewModel.Property.IsShowIncreaseIconInstead = false; }
                    break;
                // Detail mode, and any unlisted display type, replaces the fee collection with one
                // row per increase. Otherwise the rows are cleared and fees are hidden.
                case SurchargeConfigEnum.Detail:
                default:
                    ViewModel.Property.Postage.Text = movePrice;
                    // 3.2.2 update phí phụ thu detail
                    if (increaseItem != null && !increaseItem.PriceIncreases.Empty()) {
                        ViewModel.Property.DataSourceFees = increaseItem.PriceIncreases.Select(item => new AdditionalFee().UpdateData(item)).ToObservableCollection();
                        ViewModel.Property.HasFees = true;
                    }
                    else {
                        ViewModel.Property.DataSourceFees.Clear();
                        ViewModel.Property.HasFees = false;
                    }

                    ViewModel.Property.CustomerPay.Text = vehicleTypeModel.PriceEstimate?.Text;
                    break;
            }
        }
    }
}
