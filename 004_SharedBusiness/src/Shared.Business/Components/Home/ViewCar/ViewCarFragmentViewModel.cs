/*
 * Backs a car-view screen in the booking flow. It holds bindable address text and visibility
 * flags, and it lets the user pick a second destination through the search page. It also fetches
 * price and promotion data, turning it into a ViewCarPriceViewModel that is handed to the caller's
 * callback. A configuration flag read at construction decides whether setting ToAddress2 also
 * toggles IsVisibleRight and marker1. A failed price request offers a retry dialog. A successful
 * one updates ActiveBooked first and then builds the display model from it.
 */
using System;
using System.Threading.Tasks;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Search;
using Shared.Business.Config;
using Shared.Business.Models;
using Shared.Business.Popups;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Constant;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Controller;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Tcp;
using Shared.Connect.Tcp.Reader;
using Shared.Connect.Tcp.Writer;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Syncfusion.DataSource.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Shared.Core.Constant;
using Xamarin.Forms.GoogleMaps;
using Shared.Business.Components.Home.ViewCar.TcpProcess;
using Syncfusion.SfBusyIndicator.XForms.Internals;

namespace Shared.Business.Components.Home.ViewCar
{
    public class ViewCarFragmentViewModel : MainViewModel
    {
        private bool _isVisibleToAddress;

        public bool IsVisibleToAddress
        {
            get { return _isVisibleToAddress; }
            set { SetProperty(ref _isVisibleToAddress, value); }
        }

        private string _fromAddress;

        public string FromAddress
        {
            get { return _fromAddress; }
            set { SetProperty(ref _fromAddress, value); }
        }

        private string _toAddress;

        public string ToAddress
        {
            get { return _toAddress; }
            set
            {
                SetProperty(ref _toAddress, value);
                // IsVisibleToAddress follows ToAddress, so a null, empty or whitespace-only
                // address hides the row.
                IsVisibleToAddress = !string.IsNullOrWhiteSpace(value);
            }
        }

        private string _toAddress2;

        public string ToAddress2
        {
            get { return _toAddress2; }
            set
            {
                SetProperty(ref _toAddress2, value);
                IsVisibleToAddress2 = !string.IsNullOrWhiteSpace(value);
                // With the add-destination flag off, only IsVisibleToAddress2 changes, and
                // IsVisibleRight and marker1 keep their current values.
                if (!_isModuleAddDstAddress) return;
                // With the flag on, the right-hand element shows only while there is no second
                // destination, and marker1 is then empty. For example, ToAddress2 = "" gives
                // IsVisibleRight true and an empty marker1, while any real address gives the
                // end-marker image.
                IsVisibleRight = !IsVisibleToAddress2;
                marker1 = IsVisibleRight ? string.Empty : Resources.Images.IcMarkerEnd1;
            }
        }
        
        private bool _isVisibleRight;

        public bool IsVisibleRight
        {
            get { return _isVisibleRight; }
            set { SetProperty(ref _isVisibleRight, value); }
        }

        private bool _isVisibleRight2;

        public bool IsVisibleRight2
        {
            get { return _isVisibleRight2; }
            set { SetProperty(ref _isVisibleRight2, value); }
        }

        /// <summary>
        /// Protected so derived view models can read it. In this class it is assigned only by the
        /// ToAddress2 setter.
        /// </summary>
        protected string marker1;

        private bool _isVisibleToAddress2;

        public bool IsVisibleToAddress2
        {
            get { return _isVisibleToAddress2; }
            set { SetProperty(ref _isVisibleToAddress2, value); }
        }

        /// <summary>
        /// Reads through to BookingPageViewModel on every access instead of keeping its own copy.
        /// </summary>
        public ViewCarTcpProcess ViewCarTcpProcess => BookingPageViewModel.ViewCarTcpProcess;

        private readonly bool _isModuleAddDstAddress;

        /// <summary>
        /// The constructor is protected, so only derived classes create instances. The flag is read
        /// once per instance, so later configuration changes are not picked up.
        /// </summary>
        protected ViewCarFragmentViewModel()
        {
            _isModuleAddDstAddress = ConfigParam.GetBoolean("MODULE_ADD_DST_ADDRESS");
        }

        public void SearchToAddress2(Action<BaAddress> action = null)
        {
            // The search page opens on the current second destination, with the first destination
            // as its default. The chosen address is stored on ActiveBooked before the optional
            // callback receives it.
            PageMap.ShowSearchAddressPage(new SearchAddressPageParams
            {
                CurrentAddress = ActiveBooked.DstAddress2,
                DefaultAddress = ActiveBooked.DstAddress,
                Source = SourceSearch.To,
                Back = PageMap.Back,
                HandleAddress = (address, textSearch) =>
                {
                    ActiveBooked.DstAddress2 = address;
                    action?.Invoke(ActiveBooked.DstAddress2);
                }
            });
        }

        protected async Task CheckPriceAndSaleOffCode(PromotionActionType type,
            Action<ViewCarPriceViewModel> callbackUpdateInfo)
        {
            // The promotion code is null when no PromotionStore is set.
            var response = await BookingUtils.GetPriceAndSaleOffCode(type, ActiveBooked.PromotionStore?.Code);
            // A null response and a null Data are both treated as failure, and ActiveBooked is
            // left untouched. Accepting the dialog reruns the whole check with the same arguments,
            // so the user can retry repeatedly.
            if (response?.Data == null)
            {
                await UnitDialog.Get().SetMessage(Strings.FeedbackFail)
                    .SetCloseWhenBackgroundIsClicked(false)
                    .SetAcceptAction(async popup => { await CheckPriceAndSaleOffCode(type, callbackUpdateInfo); })
                    .Show();
                return;
            }

            // ActiveBooked is updated from the response before the success handler reads from it.
            BookingUtils.UpdateActiveBooked(response);
            CheckPriceAndSaleOffCodeSuccess(response.Data, callbackUpdateInfo);
        }

        private void CheckPriceAndSaleOffCodeSuccess(CheckPriceAndSaleOffCodeResponseV5 response,
            Action<ViewCarPriceViewModel> callbackUpdateInfo)
        {
            // No price for the selected vehicle ends the handler silently: there is no callback,
            // camera move or promotion update, though UpdateActiveBooked has already run.
            var priceBooking = response.ChildPrices?.Find(item => item.CarType == ActiveBooked.VehicleType.VehicleId);
            if (priceBooking == null) return;

            // PromotionStore must be replaced before PercentSale and MoneySale are read below.
            ActiveBooked.PromotionStore = new PromotionStore(response);
            ActiveBooked.UpdateDistance(response.Distance);
            var distance = "0km";
            // The distance is divided by 1000 before formatting, so 2500 passes 2.5 to
            // FormatDistanceV2. Zero or a negative value shows "0km".
            if (response.Distance > 0)
            {
                distance = $"{(response.Distance / 1000d).FormatDistanceV2()}km";
            }

            var percentSale = ActiveBooked.PromotionStore.PercentSale;
            var titlePrice = Strings.ViewCarEstimatePrice;
            // RideNow bookings use the ViewCarPrice title, and every other trip type keeps the
            // estimate wording.
            if (ActiveBooked.BookTripType == BookTripType.RideNow)
            {
                titlePrice = Strings.ViewCarPrice;
            }

            // Negative prices are clamped to zero before formatting. A valid promotion adds the
            // sales text to the title, and a percentage appears only when above zero, so 10 gives
            // "(10%)".
            var viewModel = new ViewCarPriceViewModel
            {
                Distance = distance,
                Price = Utils.FormatMoneyByVnd(priceBooking.Price < 0 ? 0 : priceBooking.Price),
                TotalPrice = Utils.FormatMoneyByVnd(priceBooking.DriverPrice < 0 ? 0 : priceBooking.DriverPrice),
                PromotionPrice = Utils.FormatMoneyByVnd(ActiveBooked.PromotionStore.MoneySale),
                TitlePrice = ActiveBooked.IsValidPromotion()
                    ? string.Format(titlePrice, Strings.SalesHasText)
                    : string.Format(titlePrice, string.Empty),
                TitlePromotion = percentSale > 0
                    ? string.Format(Strings.ViewCarPromotion, $"({percentSale}%)")
                    : string.Format(Strings.ViewCarPromotion, string.Empty),
            };
            // The camera is recentred on the pickup address before the caller receives the price
            // model.
            MapManager.MoveCenterCamera(ActiveBooked.SrcAddress);
            callbackUpdateInfo?.Invoke(viewModel);
        }
    }
}
