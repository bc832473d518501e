/*
 * Offers actions on a scheduled booking and the static calls that register or cancel one on the
 * server. The three popup commands all dismiss BookSchedulePopup first. One opens the detail page
 * and one runs the cancel flow. RegisterBookingSchedule builds its request from the shared
 * Storage.SessionStore.ActiveBooked state and the session user, so both must already be filled.
 * CancelBookingSchedule identifies the booking only by the user's phone number. A successful
 * cancel clears the stored schedule in both the DAO and the session.
 */
using Shared.Business.Utilities;
using Shared.Connect.Http.ApiSchedule;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using System;
using System.Threading.Tasks;

namespace Shared.Business.Components.Home.Confirm.BookSchedule
{
    public class BookScheduleViewModel : Core.MVVM.ViewModel
    {
        /// <summary>
        /// Run when the user accepts the success dialog after a cancel, and passed on to the detail
        /// page, so the caller can refresh.
        /// </summary>
        public Action Callback { get; set; }
        public Core.MVVM.DelegateCommand ClosePopupCommand { set; get; }
        public Core.MVVM.DelegateCommand BookScheduleDetailCommand { get; set; }
        public Core.MVVM.DelegateCommand BookScheduleCancelCommand { get; set; }


        public BookScheduleViewModel()
        {
            // Each command gets the same second argument: 1/2F, which is 0.5, passed through
            // Second().
            ClosePopupCommand = new Core.MVVM.DelegateCommand(OnClosePopup, (1 / 2F).Second());
            BookScheduleDetailCommand = new Core.MVVM.DelegateCommand(OnBookScheduleDetail, (1 / 2F).Second());
            BookScheduleCancelCommand = new Core.MVVM.DelegateCommand(OnBookScheduleCancel, (1 / 2F).Second());
        }

        private void OnClosePopup()
        {
            BookSchedulePopup.Dismiss();
        }

        private void OnBookScheduleDetail()
        {

            BookSchedulePopup.Dismiss();

            // The popup is dismissed before navigating, and the same Callback is handed to the
            // detail page so it can report back to the caller.
            PageMap.Next(new BookScheduleDetail(Callback));
        }

        /// <summary>
        /// Dismisses the popup, asks the server to cancel, then shows either the server's message
        /// or a generic failure message.
        /// </summary>
        private async void OnBookScheduleCancel()
        {
            BookSchedulePopup.Dismiss();

            BookingScheduleCancelResponse response = await CancelBookingSchedule();

            // A null response, from the error path, and any status other than Success both fall
            // through to the failure dialog, and the stored schedule is kept.
            if (response != null && response.Status == Connect.Constant.BookingScheduleCancelStatus.Success)
            {
                await UnitDialog.Get()
                    .SetMessage(response.Message)
                    .SetAcceptLabel(Core.Resources.Strings.AcceptBtn)
                    .SetAcceptAction(popup =>
                    {
                        Callback?.Invoke();
                    })
                   .Show();

                // Both the persisted copy and the in-memory session copy are cleared, so later
                // reads of either see no schedule.
                Storage.Dao.BookScheduleDao.Delete();
                Storage.SessionStore.Current.BookSchedule = null;
            }
            else
            {
                await UnitDialog.Get()
                   .SetMessage(Core.Resources.Strings.FeedbackFail)
                   .SetAcceptLabel(Core.Resources.Strings.AcceptBtn)
                  .Show();
            }
        }

        /// <summary>
        /// Returns true only when the OnComplete callback sees a Success status, because result
        /// starts false and only that callback can set it. On the error path a failure dialog is
        /// shown and false is returned.
        /// </summary>
        public static async Task<bool> RegisterBookingSchedule(DateTime BookScheduleDate)
        {
            bool result = false;

            Storage.ActiveBookedStore activeBooked = Storage.SessionStore.ActiveBooked;

            // Missing optional values get defaults instead of nulls: CompanyId and CarType become
            // 0, VehiclesDeny becomes an empty list, and a negative DistanceAb is clamped (for
            // example -3 becomes 0).
            var request = new BookingScheduleRequest()
            {
                CompanyId = activeBooked.ActiveRegion?.Company?.CompanyKey ?? 0,
                CatchedTime = BookScheduleDate.CurrentSeconds(),
                FromAddress = new Connect.Model.AddressIndex()
                {
                    Lat = activeBooked.SrcAddress.Lat,
                    Lng = activeBooked.SrcAddress.Lng,
                    FormattedAddress = activeBooked.SrcAddress.FormattedAddress,
                    Name = activeBooked.SrcAddress.Name,
                },
                CurrentLatLng = new Core.Model.LatLng(Storage.SessionStore.CurrentLat, Storage.SessionStore.CurrentLng),
                Mobile = Storage.SessionStore.User.Phone,
                CountCar = (byte)activeBooked.CountCar,
                CarType = activeBooked.VehicleType?.VehicleId ?? 0,
                IsReceivedCall = activeBooked.IsReceiveCall,
                Comment = activeBooked.Comment,
                SaleOffCode = activeBooked.IsValidPromotion() ? activeBooked.PromotionStore.Code : string.Empty,
                VehiclesDeny = activeBooked.VehicleInfo != null && !activeBooked.VehicleInfo.LstVehiclePlates.Empty() ? activeBooked.VehicleInfo.LstVehiclePlates : new System.Collections.Generic.List<string>(1),
                BookTripType = (byte)Connect.Model.BookType.By_Person,
                SearchType = (byte)Connect.Constant.CompanyFindState.Auto,
                OldBookId = string.IsNullOrWhiteSpace(activeBooked.OldBookId) ? "00000000-0000-0000-0000-000000000000" : activeBooked.OldBookId,
                Distance = (float)(activeBooked.DistanceAb < 0 ? 0 : activeBooked.DistanceAb),
                TripPrices = UiUtils.VehicleWithPriceV2ToVehicleWithPrice(activeBooked.ChildPrices),
                Password = Storage.SessionStore.User.Password
            };

            // When there is no valid destination, an empty AddressIndex is sent instead of null.
            if (activeBooked.IsValidDstAddress())
            {
                request.ToAddress = new Connect.Model.AddressIndex()
                {
                    Lat = activeBooked.DstAddress.Lat,
                    Lng = activeBooked.DstAddress.Lng,
                    FormattedAddress = activeBooked.DstAddress.FormattedAddress,
                    Name = activeBooked.DstAddress.Name,
                };
            }
            else
            {
                request.ToAddress = new Connect.Model.AddressIndex();
            }

            // The second destination uses AddressInfo rather than AddressIndex, and it likewise
            // falls back to an empty object when invalid.
            if (activeBooked.IsValidDstAddress2())
            {
                request.ToAddress2 = new Connect.Model.AddressInfo()
                {
                    Lat = activeBooked.DstAddress2.Lat,
                    Lng = activeBooked.DstAddress2.Lng,
                    FormattedAddress = activeBooked.DstAddress2.FormattedAddress,
                    Name = activeBooked.DstAddress2.Name,
                };
            }
            else
            {
                request.ToAddress2 = new Connect.Model.AddressInfo();
            }

            var controller = new BookingScheduleController();

            await controller.IsWaiting()
                 .OnSubscribe(request)
                 .OnError(async (i, response) =>
                 {
                     await UnitDialog.Get()
                    .SetMessage(Core.Resources.Strings.FeedbackFail)
                    .SetAcceptLabel(Core.Resources.Strings.AcceptBtn)
                   .Show();
                 })
                .OnComplete(response =>
                {
                    if (response.Status == Connect.Constant.BookingScheduleStatus.Success)
                    {
                        result = true;
                    }
                });

            return result;
        }

        /// <summary>
        /// Returns the server response as received, or null if the OnComplete callback never runs.
        /// Callers must check both null and Status.
        /// </summary>
        public static async Task<BookingScheduleCancelResponse> CancelBookingSchedule()
        {
            BookingScheduleCancelResponse result = null;

            BookingScheduleCancelRequest request = new BookingScheduleCancelRequest()
            {
                Mobile = Storage.SessionStore.User.Phone
            };

            var controller = new BookingScheduleCancelController();

            await controller.IsWaiting()
                 .OnSubscribe(request)
                 .OnError(async (i, response) =>
                 {
                     await UnitDialog.Get()
                    .SetMessage(Core.Resources.Strings.FeedbackFail)
                    .SetAcceptLabel(Core.Resources.Strings.AcceptBtn)
                   .Show();
                 })
                .OnComplete(response =>
                {
                    result = response;
                });
            return result;
        }


    }
}
