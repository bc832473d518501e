/*
 * Confirms a card payment and reports the outcome in dialogs. It sends one of two requests:
 * PayForCustomerTrip pays the total for an existing booking, and PaidAndCreateTripByCustomer pays
 * the QR code's amount along with its action. Both requests take the card serial and booking id
 * from the page parameter and show a waiting indicator while they run. Failures go through
 * ShowAlert. Success opens a dialog that navigates back when it is accepted.
 */
using System;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.MemberCard.Payment;
using Shared.Business.Storage;
using Shared.Business.Utilities;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller;
using Shared.Connect.Controller.App40806;
using Shared.Connect.Controller.Card;
using Shared.Connect.Controller.Wallet;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using Shared.Core.Resources;

// ReSharper disable once CheckNamespace
namespace Shared.Business.Components.MemberCard.AssociateCard
{
	public class ConfirmAssociateCardViewModel : MainViewModel
    {
        /// <summary>
        /// Both payment methods read this field, directly and through CompCardModel, so it must be
        /// set before either of them runs.
        /// </summary>
        private AppCardPageParam _param;
        private CardPaymentModel CompCardModel { get => _param.CardPaymentModel; }

        private string _note;

        public AppCardProperty Property { get; }

		public string Note
        {
            get => _note;
			// SetProperty stores the value and raises the change notification, so bound views stay
			// in sync.
			set => SetProperty(ref _note, value);
        }

		public ConfirmAssociateCardViewModel()
		{
		}

        public void UpdateParam(ConfirmAssociateCardParam vnPayPageParam)
        {
        }

        private void PositiveButtonExecute()
        {
        }

        private async void PayForCustomerTrip()
        {
            // The amount is the page's TotalMoney, not the QR code's. The coordinate's constructor
            // zeros are overwritten at once by the session's current latitude and longitude.
            await new PayForCustomerTripController().IsWaiting()
                .OnSubscribe(new PayForCustomerTripRequest()
                {
                    Serial = CompCardModel.Serial,
                    BookId = CompCardModel.BookId,
                    TotalMoney = _param.TotalMoney,
                    PaymentAppId = Connect.Constant.PaymentAppId.COMPANY_WALLET,
                    Coordinate = new Core.Model.LatLng(0d, 0d){Latitude = SessionStore.CurrentLat, Longitude = SessionStore.CurrentLng},
                    QrSource = _param.DriverQrCode.QrSource
                })
                .OnError(async (i, response) =>
                {
                    // The generic card failure text is passed as a fallback in case the error
                    // response carries no message of its own.
                    ShowAlert(response.GetErrorMessage(() => Strings.PaymentInternalCardPayFail));
                })
                .OnComplete(async response =>
                {
                    // Success is judged by the response's Status. Any other status counts as
                    // failure.
                    if (response.Status == PaidByCardStatus.Success)
                        UnitDialog.Get()
                            .SetCloseWhenBackgroundIsClicked(false)
                            .SetMessage(Strings.PaymentInternalCardPaySuccess)
                            .SetAcceptAction(async popup =>
                            {
                                // This runs only after the user accepts the dialog. Because
                                // background clicks are disabled, the dialog cannot be dismissed
                                // any other way.
                                PageUtils.RemovePreviousPage();
                                await PageMap.GoBack();
                            })
                            .ShowAsync();
                    else
                    {
                        // A blank or whitespace Msg falls back to the generic failure text.
                        ShowAlert(string.IsNullOrWhiteSpace(response.Msg) ? Strings.PaymentInternalCardPayFail : response.Msg);
                    }
                });
        }

        private async void PaidAndCreateTripByCustomer()
        {
            // Unlike PayForCustomerTrip, the amount here comes from the QR code, and no OTP
            // verification is requested.
            await new PaidAndCreateTripByCustomerController().IsWaiting()
                .OnSubscribe(new PaidAndCreateTripByCustomerRequest()
                {
                    Serial = CompCardModel.Serial,
                    BookId = CompCardModel.BookId,
                    Money = _param.DriverQrCode.TotalMoney,
                    OtpVerification = OtpVerification.None,
                    QrSource = _param.DriverQrCode.QrSource,
                    Action = _param.DriverQrCode.Action
                })
                .OnError((i, response) =>
                {
                    ShowAlert(response.GetErrorMessage(() => Strings.PaymentInternalCardPayFail));
                })
                .OnResponse(response =>
                {
                    // The status is read from response.Data here rather than from the response
                    // itself.
                    if (response.Data.PaidStatus == PaidByCardStatus.Success)
                    {
                        UnitDialog.Get()
                            .SetCloseWhenBackgroundIsClicked(false)
                            .SetMessage(Strings.PaymentInternalCardPaySuccess)
                            .SetAcceptAction(async popup =>
                            {
                                PageUtils.RemovePreviousPage();
                                await PageMap.GoBack();
                            })
                            .ShowAsync();
                    }
                    else
                    {
                        ShowAlert(response.GetErrorMessage(() => Strings.PaymentInternalCardPayFail));
                    }
                });
        }

        /// <summary>
        /// Every alert in this class comes through here and cannot be closed by tapping the
        /// background.
        /// </summary>
        private void ShowAlert(string s)
        {
            UnitDialog.Get()
                .SetCloseWhenBackgroundIsClicked(false)
                .SetMessage(s)
                .ShowAsync();
        }
    }
}
