/*
 * Shows the details of a member-card payment and sends it to the server when the user confirms.
 * UpdateParam copies the page parameter into the bindable AppCardProperty, masking the serial and
 * phone and picking the labels. Because CompCardModel reads _param, UpdateParam must run before
 * the confirm command. Confirming picks one of two request controllers from the version flag and
 * the QR action. Both controllers show the same success dialog, which goes back a page, or an
 * alert on failure. The note edited through NoteCommand is kept in both Note and
 * Property.NotePayment and is sent with either request.
 */
using System;
using Shared.Connect.Constant;
using Shared.Connect.Controller.App40806;
using Shared.Connect.Controller.Wallet;
using Shared.Core;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Model;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Business.Components.Home.Main;
using Shared.Business.Utilities;
using Shared.Business.Form;
using Shared.Business.Storage;
using Shared.Business.VersionConfig;
using Shared.Connect.ApiCore;

namespace Shared.Business.Components.MemberCard.Payment
{
    public class AppCardMainGridViewModel : MainViewModel
    {
        /// <summary>
        /// Null until UpdateParam runs, so any use of CompCardModel before then throws.
        /// </summary>
        private AppCardPageParam _param;
        private string             _note;
        /// <summary>
        /// Shortcut to the card model inside the current page parameter.
        /// </summary>
        private CardPaymentModel CompCardModel
        {
            get
            {
                return _param.CardPaymentModel;
            }
        }

        public AppCardProperty Property { get; }

        public string Note
        {
            get => _note;
            set => SetProperty(ref _note, value);
        }

        public DelegateCommand NoteCommand { get; set; }

        public AppCardMainGridViewModel()
        {
            Property = new AppCardProperty { ConfirmButtonCommand = new DelegateCommand(PositiveButtonExecute) };

            NoteCommand = new DelegateCommand(NoteExecute);
            // Note starts as the input label text, so the field shows a placeholder until the user
            // accepts a note.
            Note        = Strings.SNoteFragmentInputLabel;
        }

        /// <summary>
        /// Opens the note editor seeded with the current NotePayment. Cancel only goes back. Accept
        /// goes back, then stores the trimmed text in both the displayed Note and the NotePayment
        /// that the requests send. A null result leaves both set to null.
        /// </summary>
        private void NoteExecute()
        {
            PageMap.ShowEditNotePage(new EditNotePageParams()
            {
                Title      = Strings.SNoteFragmentInputLabel,
                TextHolder = Strings.SNoteFragmentInputLabel,
                Text       = Property.NotePayment,
                Cancel     = PageMap.Back,
                Accept     = s =>
                {
                    PageMap.Back();
                    Note                    = s?.Trim();
                    Property.NotePayment    = s?.Trim();
                }
            });
        }

        /// <summary>
        /// Fills every display field from the parameter. PaymentTime is the local time of this
        /// call, not a server time. Serial and Mobile must be non-null because their Length is read
        /// directly.
        /// </summary>
        public void UpdateParam(AppCardPageParam vnPayPageParam)
        {
            _param = vnPayPageParam;

            Title = Strings.PaymentInternalCard;
            Property.TripCode = CompCardModel.BookId;
            Property.PaymentTime = DateTime.Now;
            Property.TripTime = CompCardModel.CreatedTripTime.Second2DateTime();
            // The mask is called with start 4 and count Length minus 7. For a 16-character serial
            // that count is 9.
            Property.SerialNumber = CompCardModel.Serial.CreateWaterMark(4, CompCardModel.Serial.Length - 3 - 4, '*');
            Property.ExpireDate = Utils.ConvertLongToDatetime(CompCardModel.ExpireDate);
            // The paid-method label appears only when the model asks for it. Otherwise it is
            // cleared so an earlier value does not remain.
            if (vnPayPageParam.CardPaymentModel.IsCardTypeShow)
            {
                Property.PaidMethodType = CompCardModel.PaidMethod == Connect.Controller.Card.CardPaidMethod.Postpaid ? Strings.PostpaidCard : Strings.PrepaidCard;
            }
            else
            {
                Property.PaidMethodType = string.Empty;
            }
            // The limit row is visible only for postpaid cards. Its text is LimitName if that is
            // non-blank. Otherwise a positive Limit, say 500000, gives PostpaidCardMaxMoney
            // formatted with FormatMoney(500000). Zero or a negative limit gives the unlimited
            // text.
            Property.ExpireCardLayout = new LabelViewModel
            {
                IsVisible = CompCardModel.PaidMethod == Connect.Controller.Card.CardPaidMethod.Postpaid,
                Text = !string.IsNullOrWhiteSpace(CompCardModel.LimitName) ?
                    CompCardModel.LimitName :
                    CompCardModel.Limit > 0 ?
                    Strings.PostpaidCardMaxMoney.Formats(Utils.FormatMoney(CompCardModel.Limit)) :
                    Strings.PostpaidCardUnLimit
            };

            // CustomerName falls back to PartnerName. If both are blank, the property keeps
            // whatever value it already had.
            if (!string.IsNullOrWhiteSpace(CompCardModel.CustomerName))
            {
                Property.CustomerName = CompCardModel.CustomerName;
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(CompCardModel.PartnerName))
                {
                    Property.CustomerName = CompCardModel.PartnerName;
                }
            }
            
            // Called with start 0 and count Length minus 3, so for a 10-digit number the count is
            // 7.
            Property.PhoneNumber = CompCardModel.Mobile.CreateWaterMark(0, CompCardModel.Mobile.Length - 3, '*');
            // The amount shown comes from _param.TotalMoney, which is also the amount the
            // pay-for-customer request sends.
            Property.TotalPayment = new LabelViewModel<double> { Text = _param.TotalMoney };
            Property.ReceiverName = SessionStore.User.Name;
        }

        /// <summary>
        /// The pay-and-create path is taken only when the version flag is enabled and the QR action
        /// is PaidByCustomer. Every other case pays for an existing trip.
        /// </summary>
        private void PositiveButtonExecute()
        {

            if (VersionApiExtension.IsEnable(VersionApi.V2024082000) && _param.DriverQrCode.Action == DriverQrCodeAction.PaidByCustomer)
            {
                PaidAndCreateTripByCustomer();    
            }
            else
            {
                PayForCustomerTrip();
            }
        }

        /// <summary>
        /// Pays an existing booking with the card. It sends the current session location as the
        /// coordinate and the QR source from the driver code.
        /// </summary>
        private async void PayForCustomerTrip()
        {
            await new PayForCustomerTripController()
                .IsWaiting()
                .OnSubscribe(new PayForCustomerTripRequest
                {
                    Serial = CompCardModel.Serial,
                    BookId = CompCardModel.BookId,
                    TotalMoney = _param.TotalMoney,
                    PaymentAppId = PaymentAppId.Taxi,
                    Note = Property.NotePayment,
                    Coordinate = new LatLng(0d, 0d)
                    {
                        Latitude = SessionStore.CurrentLat,
                        Longitude = SessionStore.CurrentLng,
                    },
                    QrSource = _param.DriverQrCode.QrSource
                })
                .OnError(async (i, response) => { ShowAlert(response.GetErrorMessage(() => Strings.PaymentInternalCardPayFail)); })
                .OnComplete(async response =>
                {
                    // A completed call can still report a non-success status, so the status is
                    // checked before the success dialog is shown.
                    if (response.Status == PaidByCardStatus.Success)
                    {
                        // The dialog cannot be closed by tapping the background. Accepting removes
                        // the previous page, then goes back, so the user does not return to the
                        // page this one was opened from.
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
                        // A blank server message falls back to the generic failure text.
                        ShowAlert(string.IsNullOrWhiteSpace(response.Msg) ? Strings.PaymentInternalCardPayFail : response.Msg);
                    }
                });
        }

        private async void PaidAndCreateTripByCustomer()
        {
            // Pays and creates the trip in one call. Unlike the other path, the amount comes from
            // DriverQrCode.TotalMoney, and the QR action and default OTP verification are sent as
            // well.
            await new PaidAndCreateTripByCustomerController()
                .IsWaiting()
                .OnSubscribe(new PaidAndCreateTripByCustomerRequest
                {
                    Serial = CompCardModel.Serial,
                    BookId = CompCardModel.BookId,
                    Money = _param.DriverQrCode.TotalMoney,
                    Note = Property.NotePayment,
                    OtpVerification = Connect.Controller.Card.OtpVerification.Default,
                    QrSource = _param.DriverQrCode.QrSource,
                    Action = _param.DriverQrCode.Action,
                })
                .OnError((i, response) =>
                {
                    ShowAlert(response.GetErrorMessage(Strings.PaymentInternalCardPayFail));
                })
                .OnResponseData((response) =>
                {
                    // Same success handling as the pay-for-customer path: a dialog that cannot be
                    // dismissed, then page removal and back navigation.
                    if (response.PaidStatus == Connect.Controller.Wallet.PaidByCardStatus.Success)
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
                        // The server message is shown as it is, with no fallback text.
                        ShowAlert(response.Message);
                    }
                });   
        }
        
        /// <summary>
        /// Shows a message dialog that cannot be dismissed by tapping the background.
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
