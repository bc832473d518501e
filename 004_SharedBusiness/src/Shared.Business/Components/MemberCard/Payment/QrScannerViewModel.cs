/*
 * Runs a camera QR scanner that reads a driver's trip code and starts a prepaid-card payment check
 * for that trip. The constructor starts an async camera permission check. If permission is
 * granted, a ZXing view is built and its result command passes text to ValidateSerialCard. If it
 * is denied, a dialog sends the user to app settings. Scanned text is parsed into a
 * DriverQrCodeModel, filtered, then routed by CheckMemberCard to one of two server calls; a Valid
 * status opens AppCardPage, any other outcome shows an alert. IsScanned is the gate, shared by the
 * scan callback, the page lifecycle and alert dismissal, that lets one scan be handled at a time.
 */
using System;
using System.Collections.Specialized;
using System.Web;
using Newtonsoft.Json;
using Shared.Business.Components.General;
using Shared.Business.Storage;
using Shared.Business.Utilities;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Controller.App40806;
using Shared.Connect.Controller.Card;
using Shared.Connect.Controller.Wallet;
using Shared.Core;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;
using ZXing.Net.Mobile.Forms;

namespace Shared.Business.Components.MemberCard.Payment
{
    public class QrScannerViewModel : ViewModel
    {
        /// <summary>
        /// Stays null when camera permission is denied; it is set only after the async permission
        /// check succeeds.
        /// </summary>
        private ZXingScannerView _zXingScannerView;
        /// <summary>
        /// Flashlight strategy picked by the permission result; it is assigned only once the async
        /// check in InitZXingScannerView completes.
        /// </summary>
        private FlashlightPermissionCamera _flashlightVm;
        private bool _isFlashLightOn;
        /// <summary>
        /// Supplies Serial to both payment requests, so UpdateParam must have been called before a
        /// valid code is scanned.
        /// </summary>
        private QrScannerParam _param;
        /// <summary>
        /// Counts non-staxi scans since the last "cannot scan" alert. Staxi scans do not reset it.
        /// </summary>
        private int _countValid;

        public ZXingScannerView ZXingScannerView
        {
            get => _zXingScannerView;
            set => SetProperty(ref _zXingScannerView, value);
        }

        /// <summary>
        /// Half the width left over beside a 300-unit centre area. For example, a device width of
        /// 375 gives (375 - 300) / 2 = 37 with integer division.
        /// </summary>
        public int LeftWidth { get; set; }
        
        /// <summary>
        /// True while a scan is being handled or the page is hidden. While it is true, new scan
        /// results are dropped.
        /// </summary>
        private bool IsScanned { get; set; }

        public DelegateCommand LightFlash { get; set; }

        public bool IsFlashLightOn
        {
            get => _isFlashLightOn;
            set => SetProperty(ref _isFlashLightOn, value);
        }

        public DelegateCommand BackCommand { get; set; }

        public QrScannerViewModel()
        {
            LeftWidth = (Utils.DeviceWidth - 300) / 2;

            LightFlash = new DelegateCommand(LightFlashExecute, 500);

            BackCommand = new DelegateCommand(PageMap.Back, 500);

            // The method is async void, so the constructor returns before the scanner view or the
            // flashlight strategy exists. ZXingScannerView is assigned later through SetProperty
            // so bindings pick it up.
            InitZXingScannerView();
        }

        private async void InitZXingScannerView()
        {
            var status = await PermissionUtils.CheckCameraPermissionV2();

            if (status == PermissionStatus.Granted)
            {
                ZXingScannerView = new ZXingScannerView
                {
                    IsAnalyzing = true,
                    IsScanning = true,
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.Fill,
                    ScanResultCommand = new DelegateCommand<object>(obj =>
                    {
                        // ZXing can report the same code on many frames in a row. The gate makes
                        // sure only the first result is processed.
                        if (IsScanned)
                        {
                            return;
                        }
                        // The gate is set before validation. It stays closed until a rejection
                        // path, an alert's accept action or OnAppearView reopens it.
                        IsScanned = true;
                        ValidateSerialCard(obj.ToString());
                    }, 500)
                };

                _flashlightVm = new FlashlightPermissionCamera(this);
            }
            else
            {
                // The accept button runs InputSerialExecute, which opens the device settings and
                // leaves this page.
                PairDialog.Get().SetCloseWhenBackgroundIsClicked(false)
                    .SetMessage(Strings.PermissionCameraDisableDesc)
                    .SetAcceptLabel(Strings.BtnSetting)
                    .SetAcceptAction(popup =>
                    {
                        InputSerialExecute();
                    })
                    .ShowAsync();

                // No scanner view exists in this branch, so this strategy drives the device
                // flashlight directly instead of the scanner torch.
                _flashlightVm = new FlashlightNoPermissionCamera(this);
            }
        }

        public void UpdateParam(QrScannerParam param)
        {
            _param = param;
        }

        public override void OnAppearView()
        {
            // Coming back to the page, for example after AppCardPage, reopens the gate.
            IsScanned = false;
        }

        public override void OnDisappearView()
        {
            // Keeps scan results from being handled while another page is on top.
            IsScanned = true;
        }

        private void ValidateSerialCard(string text)
        {
            Logger.Debug("QR Scanner = ", text);
            // Empty text returns with IsScanned still true.
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            DriverQrCodeModel model = null;
            try
            {
                // Accepts two formats: a JSON object mapped directly, or a URI whose query keys
                // are the model's property names.
                if (StringExtender.IsJson(text))
                {
                    model = JsonConvert.DeserializeObject<DriverQrCodeModel>(text);
                }
                else
                {
                    Uri uri = new Uri(text);
                    NameValueCollection queryString = HttpUtility.ParseQueryString(uri.Query);
                    var bookId = queryString.Get(nameof(DriverQrCodeModel.BookId));
                    var totalMoney = queryString.Get(nameof(DriverQrCodeModel.TotalMoney));
                    var tripTime = queryString.Get(nameof(DriverQrCodeModel.TripTime));
                    var isStaxi = queryString.Get(nameof(DriverQrCodeModel.IsStaxi));
                    var source = queryString.Get(nameof(DriverQrCodeModel.QrSource));
                    var action = queryString.Get(nameof(DriverQrCodeModel.Action));

                    // TripTime is parsed as a double and then truncated, so "12.9" becomes 12.
                    model = new DriverQrCodeModel
                    {
                        IsStaxi = isStaxi.ParseBool(),
                        BookId = bookId,
                        TotalMoney = Convert.ToDouble(totalMoney),
                        TripTime = (long)Convert.ToDouble(tripTime),
                        QrSource = (QrcodeSourceGenerator)source.ParseInt(),
                        Action = (DriverQrCodeAction)action.ParseInt(),
                    };
                }
            }
            catch (Exception e)
            {
                Logger.Debug("QR Scanner Exception= ", e.ToString());
            }

            if (model == null)
            {
                // Nếu mã QR deplink không hợp lệ thì bỏ qua
                IsScanned = false;
                return;
            }

            // Nếu không phải QR code staxi, hiển thị thông báo
            if (!model.IsStaxi)
            {
                // Trace from a count of 0: the first ten non-staxi scans set IsScanned false and
                // raise the count to 10 with no message. The eleventh keeps the gate closed,
                // resets the count to 0 and shows the alert, whose accept action reopens scanning.
                IsScanned = _countValid >= 10;
                if (_countValid < 10)
                {
                    _countValid++;
                    return;
                }
                _countValid = 0;
                ShowAlert(Strings.CannotScanQrCode);
                return;
            }

            // Nếu không có mã chuyến đi thì báo lỗi
            if (string.IsNullOrWhiteSpace(model.BookId))
            {
                // The alert's accept action reopens the gate, so scanning resumes after the user
                // dismisses it.
                ShowAlert(Strings.ScanQrCodeNotBookId);
                return;
            }

            // The vibration happens only for codes that passed every local check, before the
            // server is contacted.
            MediaManager.Current.PlayVibrator();
            CheckMemberCard(model);
        }

        private void CheckMemberCard(DriverQrCodeModel model)
        {
            // The wallet-cash route is used only when this API version flag is enabled and the
            // code's Action is WalletCash. Every other case, including WalletCash with the flag
            // off, uses QrScannerForPayment.
            if (VersionConfig.VersionApiExtension.IsEnable(VersionConfig.VersionApi.V2024082000))
            {
                if (model.Action == DriverQrCodeAction.WalletCash)
                {
                    ValidateCardByPayment(model);
                    return;
                }
            }
            QrScannerForPayment(model);
        }

        //************************************************************************
        //  Thanh toán với thẻ trả trước (Quét thẻ trả trước)                     *
        //    + Cập nhật thêm số điện thoại                                       *
        //************************************************************************
        private async void QrScannerForPayment(DriverQrCodeModel model)
        {
            // Sends the user's phone as both UserName and Mobile, together with the card serial
            // from _param and the trip's BookId and TotalMoney. On a Valid result the gate stays
            // closed while AppCardPage opens.
            await new QrScannerForPaymentController()
                .IsWaiting()
                .OnSubscribe(new QrScannerForPaymentRequest
                {
                    UserName = SessionStore.User.Phone,
                    Mobile = SessionStore.User.Phone,
                    BookId = model.BookId,
                    Serial = _param.Serial,
                    TotalMoney = model.TotalMoney,
                })
                .OnError((err, response) =>
                {
                    // If the error response has no message, Strings.NotServerInfo is shown.
                    ShowAlert(response.GetErrorMessage(Strings.NotServerInfo));
                })
                .OnResponse(response =>
                {
                    if (response.Data.Status == CardPaymentStatus.Valid)
                    {
                        ShowAppCard(new AppCardPageParam
                        {
                            TotalMoney = model.TotalMoney,
                            CardPaymentModel = new CardPaymentModel
                            {
                                BookId = model.BookId,
                                CreatedTripTime = model.TripTime,
                                CardId = response.Data.CardId,
                                ContractId = response.Data.ContractId,
                                PartnerName = response.Data.PartnerName,
                                Serial = response.Data.Serial,
                                ExpireDate = response.Data.ExpireDate,
                                Money = response.Data.Money,
                                CurrentMoney = response.Data.CurrentMoney,
                                Note = response.Data.Note,
                                Mobile = response.Data.Mobile,
                                PaidMethod = response.Data.PaidMethod,
                                Limit = response.Data.Limit,
                                LimitName = response.Data.LimitName,
                                IsCardTypeShow = response.Data.IsCardTypeShow,
                            },
                            DriverQrCode = model
                        });
                        return;
                    }
                    // Covers every non-Valid status. Dismissing the alert re-enables scanning.
                    ShowAlert(response.Data.Message);
                });
        }

        //************************************************************************
        //  Thanh toán với thẻ AppCard                                         *
        //  + Cập nhật thêm số điện thoại                                       *
        //************************************************************************
        private async void ValidateCardByPayment(DriverQrCodeModel model)
        {
            // Differs from QrScannerForPayment in its request: there is no UserName, and the
            // amount is sent as Money. Its fallback error text is also different.
            await new ValidateTripByCustomerPaymentController()
                .IsWaiting()
                .OnSubscribe(new ValidateCardByPaymentRequest
                {
                    Mobile = SessionStore.User.Phone,
                    Serial = _param.Serial,
                    BookId = model.BookId,
                    Money = model.TotalMoney
                })
                .OnError((err, response) =>
                {
                    ShowAlert(response.GetErrorMessage(Strings.CustGetCardDetailFail));
                })
                .OnResponse(response =>
                {
                    // Only Valid opens the card page. Every other status shows the server's
                    // message through the default branch.
                    CardPaymentStatus status = response.Data.Status;
                    switch (status)
                    {
                        case CardPaymentStatus.Valid:
                            ShowAppCard(new AppCardPageParam
                            {
                                TotalMoney = model.TotalMoney,
                                CardPaymentModel = new CardPaymentModel
                                {
                                    BookId = model.BookId,
                                    CreatedTripTime = model.TripTime,
                                    CardId = response.Data.CardId,
                                    ContractId = response.Data.ContractId,
                                    PartnerName = response.Data.PartnerName,
                                    Serial = response.Data.Serial,
                                    ExpireDate = response.Data.ExpireDate,
                                    Money = response.Data.Money,
                                    CurrentMoney = response.Data.CurrentMoney,
                                    Note = response.Data.Note,
                                    Mobile = response.Data.Mobile,
                                    PaidMethod = response.Data.PaidMethod,
                                    Limit = response.Data.Limit,
                                    LimitName = response.Data.LimitName,
                                    IsCardTypeShow = response.Data.IsCardTypeShow,
                                },
                                DriverQrCode = model
                            });
                            break;
                        default:
                            ShowAlert(response.Data.Message);
                            break;
                    }
                });
        }

        private void ShowAppCard(AppCardPageParam param)
        {
            // The page change triggers OnDisappearView, which keeps scanning paused until this
            // page reappears.
            PageMap.Next(new AppCardPage(param));
        }

        private void ShowAlert(string s)
        {
            // Closing by tapping the background is turned off, so the accept action is what
            // reopens the gate after an alert.
            UnitDialog.Get().SetCloseWhenBackgroundIsClicked(false)
                .SetMessage(s)
                .SetAcceptAction(popup =>
                {
                    IsScanned = false;
                })
                .ShowAsync();
        }

        private void LightFlashExecute()
        {
            // Throws if called before InitZXingScannerView has assigned a strategy.
            _flashlightVm.LightFlashExecute();
        }

        private void InputSerialExecute()
        {
            // Turns the light off before the app goes to system settings.
            _flashlightVm.SetFlashLight(false);

            NativeHelperService.Current.OpenAppSetting();

            // Pops only when the scanner page is on top, so no other page is removed by mistake.
            if (NavigationUtils.IsTop(typeof(QrScannerPage)))
            {
                PageMap.Back();
            }
        }

        /// <summary>
        /// Used when the camera is available. It toggles the scanner view's torch and copies the
        /// state into IsFlashLightOn for binding.
        /// </summary>
        private class FlashlightPermissionCamera : BindableBase
        {
            protected QrScannerViewModel ViewModel { get; set; }

            public FlashlightPermissionCamera(QrScannerViewModel viewModel)
            {
                ViewModel = viewModel;
            }

            public virtual void LightFlashExecute()
            {
                // Reads the torch's actual state rather than the stored flag, so it toggles from
                // the real state.
                SetFlashLight(!ViewModel.ZXingScannerView.IsTorchOn);
            }

            public virtual void SetFlashLight(bool b)
            {
                ViewModel.ZXingScannerView.IsTorchOn = b;
                ViewModel.IsFlashLightOn = b;
            }
        }

        /// <summary>
        /// Used when camera permission is denied and no scanner view exists, so state comes only
        /// from the stored flag.
        /// </summary>
        private class FlashlightNoPermissionCamera : FlashlightPermissionCamera
        {
            public FlashlightNoPermissionCamera(QrScannerViewModel viewModel) : base(viewModel)
            {
            }

            public override void LightFlashExecute()
            {
                // There is no torch to read, so it toggles from the last value it set.
                SetFlashLight(!ViewModel.IsFlashLightOn);
            }

            public override void SetFlashLight(bool b)
            {
                // Exceptions thrown synchronously by the Xamarin.Essentials calls are swallowed.
                // The calls are not awaited.
                try
                {
                    if (b)
                    {
                        Flashlight.TurnOnAsync();
                    }
                    else
                    {
                        Flashlight.TurnOffAsync();
                    }
                }
                catch (Exception)
                {
                    // ignored
                }
                // The flag is updated whether or not the flashlight call succeeded.
                ViewModel.IsFlashLightOn = b;
            }
        }
    }
}
