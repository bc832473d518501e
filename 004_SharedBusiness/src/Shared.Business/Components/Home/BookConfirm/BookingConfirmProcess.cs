using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.Main.Maps;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Confirm.BookOtherUser;
using Shared.Business.Config;
using Shared.Business.Utilities;
using Shared.Connect.Constant;
using Shared.Connect.Controller.OrderTrip;
using Shared.Core.Dialog;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Rg.Plugins.Popup.Pages;
using Shared.Business.Components.Promotion;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Connect.ApiCore;
using Shared.Business.PartnerComponents.GalteTix.Book.ViewCar;
using Xamarin.Essentials;
using Shared.Business.Models;
using Shared.Business.Models.Extender;
using Shared.Business.Storage.Preference;
using Shared.Core.Constant;
using Shared.Connect.Controller.PriceTable;
using Shared.Connect.Controller;

namespace Shared.Business.Components.Home.BookConfirm
{
    public sealed partial class BookingConfirmProcess
    {
        private readonly IBookingConfirmProcess _process;
        private BookingPageViewModel BookingPageViewModel { get; set; }
        private ConfirmBookingFragmentProperty ConfirmBookingProperty => _process.ConfirmBookingProperty;
        private MapManager MapManager => _process.MapManager;

        private NextFragment NextFragment => _process.NextFragment;

        private static ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;

        public BookingConfirmProcess(BookingPageViewModel bookingPageViewModel, IBookingConfirmProcess process)
        {
            BookingPageViewModel = bookingPageViewModel;
            _process = process;
        }

        /// <summary>
        /// Xử lý nút Đặt xe
        /// </summary>
        /// <param name="beforeViewCar">Hàm callback chạy trước khi Nhảy sang màn Xem xe</param>
        public void ActionBookCar(Action<ActionBookCarEnum> beforeViewCar = null)
        {
            // Kiểm tra điều kiện đặt xe
            if (!BookingUtils.IsValidateBookCar(ActiveBooked)) return;

            // Kiểm tra yêu cầu chọn điểm đến
            if (BookingUtils.IsValidateVehicleRequireDestAddress(ActiveBooked, () =>
            {
                beforeViewCar?.Invoke(ActionBookCarEnum.NoPrice);
            })) return;

            // Thực hiện hành động đặt xe
            ActionBookCarV2(beforeViewCar);
        }

        public async void ActionBookCarV2(Action<ActionBookCarEnum> beforeViewCar = null)
        {
            ActiveBooked.VehicleInfo = null;

            void action()
            {
                async void CallBack()
                {
                    if (!await CheckSaleCode())
                    {
                        return;
                    }

                    SharedCache.LastLocation = ActiveBooked.SrcAddress;
                    ActiveBooked.State = BookedStep.Start;
                    ActiveBooked.TransportTripType = TransportTripType.Person;
                    BookingUtils.AddAddressToHistory();
                    beforeViewCar?.Invoke(ActionBookCarEnum.None);
                    NextFragment.ShowViewCarFragment(BookingPageViewModel);
                }

                CallBack();
            }

            if (!await CheckOtherBook(action))
            {
                action();
            }
        }

        private async Task<bool> CheckOtherBook(Action action)
        {
            if (ActiveBooked.OtherUser == null)
            {
                return false;
            }
            if (ActiveBooked.OtherUser.IsPayWithCard && BookingUtils.GetOriginalPrice(ActiveBooked, ActiveBooked.VehicleType.VehicleId) <= 0)
            {
                await UnitDialog.Get().SetMessage(Strings.OtherBookCarNotFare).Show();
                return true;
            }

            if (!ConfirmBookingProperty.ConfirmConfig.IsOtherBook || ConfirmBookingProperty.ConfirmConfig.OtherDistance <= 0) return false;
            // Kiểm tra nếu có bật tính năng đặt cho người khác và có khoảng cách đến vị trí được phép đặt lớn hơn 0
            Location location = await LocationUpdateChanged.GetLastLocationByTime();
            if (location == null || location.IsOrigin())
            {
                return false;
            }
            double distance = MapManager.Distance(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng,
                location.Latitude, location.Longitude);
            if (distance >= ConfirmBookingProperty.ConfirmConfig.OtherDistance)
            {
                LfPopupPage.ShowAsync(new BookCarForOtherUserPopup(() =>
                {
                    action?.Invoke();
                }));
                return true;
            }

            return false;
        }

        /// <summary>
        /// Kiểm tra điều kiện hiển thị xem xe
        /// </summary>
        private async Task<bool> CheckSaleCode()
        {
            if (UiUtils.iOSReviewer(SessionStore.User))
            {
                return true;
            }

            bool isPayWithCard = NextFragment.IsUseWallet;
            bool isPayWithCardOtherUser = ActiveBooked.IsPayWithCardOtherUser();
            var isWallet = isPayWithCard || isPayWithCardOtherUser || ActiveBooked.IsPaymentNotCash;


            bool isCheckOffTime = NextFragment.IsCheckOffTime;
            if (!ActiveBooked.IsValidPromotion() && !isWallet && !isCheckOffTime)
            {
                // Hợp lệ
                return true;
            }

            HttpResponse<CheckBeforeBookOrderResponse> result =
                await BookingUtils.CheckBeforeBookOrder(PromotionActionType.BookVehicle, isWallet);
            if (result.IsError())
            {
                await UnitDialog.Get().SetMessage(result.Message).Show();
                return false;
            }

            if (result.Data == null)
            {
                await UnitDialog.Get().SetMessage(Strings.AlertNotConnectServer).Show();
                return false;
            }

            var data = result.Data;
            if (data.SaleCodeStatus == PromotionStatus.OK)
            {
                return true;
            }

            if (data.SaleCodeStatus == PromotionStatus.OutOfHour && data.WorkTimeData?.IsOffTime == true)
            {
                var workTimeData = data.WorkTimeData;
                await LfPopupPage.Show(new OffTimePopupGalteTix($"{workTimeData.FromTime}-{workTimeData.ToTime}"));
                return false;
            }

            if (data.SaleCodeStatus == PromotionStatus.ErrorCardCode)
            {
                if (isWallet)
                {
                    UnitDialog.Get().SetMessage(Strings.MemberCardInValid).ShowAsync();
                    return false;
                }
            }

            if (data.SaleCodeStatus == PromotionStatus.CardIsNotActive)
            {
                if (isWallet)
                {
                    UnitDialog.Get().SetMessage(Strings.CardNotAssociateWithAppNotify).ShowAsync();
                    return false;
                }
            }

            if (data.SaleCodeStatus == PromotionStatus.NotEnoughBalance)
            {
                if (isWallet)
                {
                    if (isPayWithCardOtherUser)
                    {
                        await UnitDialog.Get().SetTitle(Strings.NotEnoughBalance)
                            .SetMessage(Strings.AccountDoesNotHaveEnoughMoney).Show();
                        return false;
                    }

                    await PageMap.NavigationNextPage.ShowVehicleNotEnoughWalletPopup(data.Prices);
                    return false;
                }
            }

            if (data.GroupError == GroupErrorEnum.Route)
            {
                ActiveBooked.ResetPromotion();
                ConfirmBookingProperty.UpdatePromotion();
            }

            ShowPromotionInValid(ActiveBooked?.PromotionStore?.PromotionInfo, data.Message);

            return false;
        }

        /// <summary>
        /// Sử dụng hàm này để kiểm tra mã giảm giá, báo giá khi nội dung chuyến đi thay đổi
        /// </summary>
        /// <param name="type">Loại giao dịch cần báo giá và kiểm tra mã giảm giá</param>
        /// <param name="callback">Hàm callback trả về true cho biết gọi API check báo giá thành công, false cho biết gọi API check báo giá không thành công</param>
        /// <param name="isChangeAddress">Thay đổi lộ trình, nếu là true sẽ xóa đường Poly cũ trên bản đồ</param>
        /// <param name="isWaiting">Đang chờ hiển thị dialog đặt xe chờ</param>
        public async Task CheckPriceAndSaleOffCodeAsync(PromotionActionType type, bool isChangeAddress,
            Action<bool> callback = null, bool isWaiting = false)
        {
            PriceAndSaleOffCodeParam param = new PriceAndSaleOffCodeParam
            {
                PromotionActionType = type,
                IsChangeAddress = isChangeAddress,
                CallSuccess = callback,
                IsWaitingDialog = isWaiting
            };
            CheckPriceAndSaleOffCodeRequestV5 request =
                BookingUtils.GetCheckPriceAndSaleOffCodeRequestV5(param.PromotionActionType, ActiveBooked.PromotionStore?.Code);
            await CheckPriceAndSaleOffCode(param, request);
        }

        /// <summary>
        /// Sử dụng hàm này để kiểm tra mã giảm giá, báo giá khi nội dung chuyến đi thay đổi
        /// </summary>
        public async Task CheckPriceAndSaleOffCodeAsync(PriceAndSaleOffCodeParam param)
        {
            CheckPriceAndSaleOffCodeRequestV5 request =
                BookingUtils.GetCheckPriceAndSaleOffCodeRequestV5(param.PromotionActionType, ActiveBooked.PromotionStore?.Code);
            await CheckPriceAndSaleOffCode(param, request);
        }

        /// <summary>
        /// 2 tham số callback và isWaitingDialog đặt biến mặc định trong class
        /// </summary>
        public async Task CheckPriceAndSaleOffCode(PriceAndSaleOffCodeParam param, CheckPriceAndSaleOffCodeRequestV5 request)
        {
            if (param == null)
            {
                param = new PriceAndSaleOffCodeParam();
            }
            HttpResponse<CheckPriceAndSaleOffCodeResponseV5> result =
                await BookingUtils.GetPriceAndSaleOffCode(request, param);

            // Trường hợp chạy bị lỗi
            var data = result?.Data;
            if (data == null)
            {
                CheckPriceAndSaleOffCodeError(param.IsChangeAddress);
                param.CallSuccess?.Invoke(false);
                return;
            }

            // Trường hợp không cho phép gọi
            if (data.SaleCodeStatus == PromotionStatus.HasNotPhone)
            {
                BookingUtils.RequireRegister();
                param.CallSuccess?.Invoke(false);
                return;
            }

            // Trường hợp báo giá thành công
            UpdatePriceAndSaleOffCodeComplete(result, true);
            param.CallSuccess?.Invoke(true);
        }

        /// <summary>
        /// Cập nhật lỗi báo giá
        /// </summary>
        public void CheckPriceAndSaleOffCodeError(bool isChangeAddress)
        {
            // Phải cập nhật lại giá trị cho loại xe bởi có thể đã bị thay đổi logic giá giảm giá không khả dụng
            ConfirmBookingProperty.ActiveVehicleTypeModel = new VehicleTypeModel(ActiveBooked.VehicleType);
            if (isChangeAddress)
            {
                MapManager.ClearPolyline();
            }

            AnimatedZoomOutWhenFinishLayOut();
        }

        /// <summary>
        /// Cập nhật dữ liệu khi gọi Api thành công
        /// </summary>
        public void UpdatePriceAndSaleOffCodeComplete(HttpResponse<CheckPriceAndSaleOffCodeResponseV5> response, bool isShowTypeCarPopup)
        {
            BookingUtils.UpdateActiveBooked(response);

            UpdatePriceAndSaleOffCodeCompleteWithMap(response.Data);
            UpdatePriceAndSaleOffCodeCompleteWithPromotion(response.Data, isShowTypeCarPopup);
        }

        /// <summary>
        /// Cập nhật TH báo giá thành công nhưng promotion có vấn đề
        /// </summary>
        private async void UpdatePriceAndSaleOffCodeCompleteWithPromotion(
            CheckPriceAndSaleOffCodeResponseV5 response, bool isShowTypeCarPopup)
        {
            if (response.SaleCodeStatus == PromotionStatus.OK)
            {
                if (!ActiveBooked.IsValidPromotion())
                {
                    // Schedule: Kiểm tra mã giảm giá nhưng cập nhật lại thông tin giảm giá cho phù hợp
                    ActiveBooked.PromotionStore = new PromotionStore(response);
                }

                UpdateEstimatePrice();

                // Hiển thị các xe được áp dụng
                if (ActiveBooked.VehicleType != null && BookingUtils.IsAll(ActiveBooked.VehicleType)
                                                     && ActiveBooked.IsValidPromotion() && isShowTypeCarPopup)
                {
                    ConfirmBookingProperty.ShowTypeCar();
                }

                return;
            }

            var promotionInfo = ActiveBooked.PromotionStore?.PromotionInfo;
            ActiveBooked.ResetPromotion();
            UpdateEstimatePrice();
            ShowPromotionInValid(promotionInfo, response.Message);
        }

        private static async void ShowPromotionInValid(PromotionCodeV5 promotionInfo, string alertServer)
        {
            if (promotionInfo != null)
            {
                PairDialog.Get().SetCloseWhenBackgroundIsClicked(false)
                    .SetMessage(UiUtils.GetServerString(alertServer)).SetCancelLabel(Strings.DetailPromotionTitle)
                    .SetCancelAction(popup =>
                    {
                        PageMap.Next(new PromotionDetail(
                            new PromotionDetailParam(new PromotionItemViewModel(promotionInfo))));
                    }).ShowAsync();
            }
            else
            {
                await UnitDialog.Get().SetCloseWhenBackgroundIsClicked(false)
                    .SetMessage(UiUtils.GetServerString(alertServer)).Show();
            }
        }

        /// <summary>
        /// Cập nhật TH báo giá thành công, và promotion không bị lỗi
        /// </summary>
        private void UpdatePriceAndSaleOffCodeCompleteWithMap(CheckPriceAndSaleOffCodeResponseV5 response)
        {
            // Xóa đường đi của to tới ad trên bản đồ
            MapManager.ClearPolyline();

            if (ActiveBooked.IsValidDstAddress())
            {
                // Vẽ lại đường đi của from tới điểm đến trên bản đồ
                if (response.IsOverDistance)
                {
                    Toast.Show(Strings.SOverLong);
                }

                ActiveBooked.DstAddress.Polyline = MapManager.DrawPolyline(ActiveBooked.SrcAddress, ActiveBooked.DstAddress, response.Polyline);
                if (ActiveBooked.IsValidDstAddress2() && !string.IsNullOrEmpty(response.OtherPolyline))
                {
                    var polyline = new Xamarin.Forms.GoogleMaps.Polyline
                    {
                        StrokeColor = Core.Resources.Colors.Second,
                        StrokeWidth = 3,
                        ZIndex = 1
                    };

                    ActiveBooked.DstAddress2.Polyline = MapManager.DrawPolyline(ActiveBooked.DstAddress, ActiveBooked.DstAddress2, response.OtherPolyline, polyline);
                }
            }

            MainThread.BeginInvokeOnMainThread(() =>
            {
                MapManager.ZoomBoundPolylineV2(ActiveBooked.SrcAddress, ActiveBooked.DstAddress.Polyline,
                    ActiveBooked.DstAddress, ActiveBooked.DstAddress2.Polyline, ActiveBooked.DstAddress2);
            });
        }

        public void AnimatedZoomOutWhenFinishLayOut()
        {
            ZoomBoundMapByLatLngAb();
        }

        public void ZoomBoundMapByLatLngAb(Xamarin.Forms.Thickness padding = default)
        {
            if (ActiveBooked.IsValidDstAddress())
            {
                MapManager.ZoomBoundCameraByLatLngs(new List<Xamarin.Forms.GoogleMaps.Position>
                {
                    new Xamarin.Forms.GoogleMaps.Position(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng),
                    new Xamarin.Forms.GoogleMaps.Position(ActiveBooked.DstAddress.Lat, ActiveBooked.DstAddress.Lng)
                });
            }
            else
            {
                MapManager.MoveCenterCamera(ActiveBooked.SrcAddress);
            }
        }

        private void UpdateEstimatePrice()
        {
            ConfirmBookingProperty.UpdatePromotion();
            ConfirmBookingProperty.UpdateActiveVehicle();
        }

        private static bool CheckDiscoverHasPromotion(CheckPriceAndSaleOffCodeResponseV5 validatePro, ActiveBookedStore activeBooked)
        {
            if (!ConfigParam.GetBoolean("DISCOVERY_PROMOTION", false))
            {
                return true;
            }

            if (string.IsNullOrEmpty(validatePro.PromoteCompanyIds))
            {
                // Khuyến mãi không quảng bá
                return true;
            }

            string[] problems = validatePro.PromoteCompanyIds.Split(',');
            List<string> brandNames = new List<string>();

            if (problems.Length == 0)
            {
                return true;
            }

            foreach (var p in problems)
            {
                activeBooked.CompanyIdsPromotion ??= new List<int>();
                var id = int.Parse(p);
                activeBooked.CompanyIdsPromotion.Add(id);
                var company = SessionStore.Current.Companies.Find(c => c.CompanyKey == id);
                if (company != null)
                {
                    brandNames.Add(company.Reputation);
                }
            }

            if (brandNames.Count <= 0)
            {
                return true;
            }

            var promoteCode = validatePro.ChildPrices
                ?.Find(item => item.CarType == activeBooked.VehicleType.VehicleId)?.SuggestSaleCode;

            string mess = string.Format(Strings.PromotionCodeApplyTrip, promoteCode, string.Join(", ", brandNames));
            UnitDialog.Get().SetMessage(mess).ShowAsync();
            return false;
        }

        /// <summary>
        /// Lấy gợi ý giá và vẽ đường trên bản đồ
        /// Đây là hàm gắn liền với luồng đặt xe ở app vì thiết kế app cho phép vẽ đường trên bản đồ khi chưa bấm đặt xe
        /// </summary>
        public async void ShowDirections(Action<bool> callback = null,
        PromotionActionType promotionActionType = PromotionActionType.BookVehicle)
        {
            // Nếu không có điểm đến thì bỏ qua không vẽ đường
            if (!ActiveBooked.IsValidDstAddress())
            {
                callback?.Invoke(false);
                return;
            }
            if (!BookingUtils.IsValidateNearDistance(ActiveBooked))
            {
                callback?.Invoke(false);
                return;
            }

            RemoveDirections();

            await CheckPriceAndSaleOffCodeAsync(new PriceAndSaleOffCodeParam
            {
                PromotionActionType = promotionActionType,
                IsChangeAddress = true,
                IsWaitingDialog = true,
                CallSuccess = callback
            });
        }

        /// <summary>
        /// Xóa đường đi trên bản đồ khi thay đổi dữ liệu trên thanh search
        /// </summary>
        public void RemoveDirections()
        {
            MapManager.ClearPolyline();

            // Xóa giá, marker trên màn hình
            ActiveBooked.ResetVehiclePrice();
        }
        private void ZoomBoundRoute(){
            MapManager.ZoomBoundPolylineV2(ActiveBooked.SrcAddress, ActiveBooked.DstAddress.Polyline,
                ActiveBooked.DstAddress, ActiveBooked.DstAddress2.Polyline, ActiveBooked.DstAddress2);
        }
    }

    // This is a model
    public class PriceAndSaleOffCodeParam
    {
        public bool IsChangeAddress { get; set; } = false;
        public PromotionActionType PromotionActionType { get; set; } = PromotionActionType.CheckPrice;
        public Action<bool> CallSuccess { get; set; } = null;
        public bool IsWaitingDialog { get; set; } = false;
    }
}
