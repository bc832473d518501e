/*
 * Backs the wallet recharge QR payment page. Update fills in the formatted amount, QR link and
 * bill number. Image-load commands switch the loading and error indicators. SavePhotoExecute saves
 * a capture under a dated, bill-specific file name and reports the result in AlertSaveImage.
 * Setting IsVisibleLoadingError also sets IsVisibleSaveButton to the opposite value, so the save
 * button appears only after a successful load.
 */
using FFImageLoading.Forms;
using FFImageLoading.Work;
using Shared.Business.Resources;
using Shared.Core.Dependency;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Shared.Business.Components.MemberCard
{
    /// <summary>
    /// WalletRechargeQrPayPage 的 CLASS ViewModel
    /// </summary>
    public class WalletRechargeQrPayPageViewModel : Core.MVVM.ViewModel
    {
        /// <summary>
        /// Starts true so the loading indicator shows until FinishCommand runs.
        /// </summary>
        private bool _isVisibleLoading = true;
        private string _money;
        private string _qrCodeLink;
        private bool _isVisibleLoadingError;
        private bool _isVisibleSaveButton;
        private ImageSource _qrSource;
        private ImageInformation _imageInformation;
        private string _alertSaveImage;

        public string Money
        {
            get => _money;
            set => SetProperty(ref _money, value);
        }

        public string QrCodeLink
        {
            get => _qrCodeLink;
            set => SetProperty(ref _qrCodeLink, value);
        }

        public string BillNumber { get; set; }

        // Command

        public DelegateCommand FinishCommand { get; set; }

        public DelegateCommand ErrorCommand { get; set; }

        public DelegateCommand<object> SuccessCommand { get; set; }
        public DelegateCommand SavePhotoCommand { get; set; }

        // Is Visible

        public bool IsVisibleLoading
        {
            get => _isVisibleLoading;
            set => SetProperty(ref _isVisibleLoading, value);
        }
        public bool IsVisibleLoadingError
        {
            get => _isVisibleLoadingError;
            set
            {
                SetProperty(ref _isVisibleLoadingError, value);
                // Keeps the save button the inverse of the error state. An error hides it and a
                // success shows it.
                IsVisibleSaveButton = !value;
            }
        }
        public bool IsVisibleSaveButton
        {
            get => _isVisibleSaveButton;
            set => SetProperty(ref _isVisibleSaveButton, value);
        }
        public string AlertSaveImage
        {
            get => _alertSaveImage;
            set => SetProperty(ref _alertSaveImage, value);
        }
        public WalletRechargeQrPayPageViewModel()
        {
            // Hides the loading indicator once image loading ends, whatever the outcome.
            FinishCommand = new DelegateCommand(() =>
            {
                IsVisibleLoading = false;
            }, 500);

            // Receives the load event object, clears the error state (which shows the save button)
            // and keeps the loaded image's information.
            SuccessCommand = new DelegateCommand<object>((obj) =>
            {
                Logger.Debug("WalletRechargeQrPayPageViewModel SuccessCommand =", obj);

                IsVisibleLoadingError = false;
                _imageInformation = obj.CastObject<CachedImageEvents.SuccessEventArgs>().ImageInformation;

            }, 500);

            // Shows the error state, which hides the save button, and drops any image information
            // from an earlier success.
            ErrorCommand = new DelegateCommand(() =>
            {
                IsVisibleLoadingError = true;
                _imageInformation = null;
            }, 500);

            SavePhotoCommand = new DelegateCommand(SavePhotoExecute, 500);
        }

        /// <summary>
        /// Item1 is the amount, formatted through Utils.FormatMoney. Item2 is the QR link and Item3
        /// the bill number, which is later used in the saved file name.
        /// </summary>
        public void Update(Tuple<double, string, string> tuple)
        {
            Money = Utils.FormatMoney(tuple.Item1);
            QrCodeLink = tuple.Item2;
            BillNumber = tuple.Item3;
        }

        public override async void OnCreateView()
        {
            base.OnCreateView();

            Logger.Debug("WalletRechargeQrPayPageViewModel OnCreateView =>>>>>>>>>>>>>>>>>>>");
        }

        private async void SavePhotoExecute()
        {
            // Clears the previous result message and hides the button so a second save cannot
            // start while this one runs.
            AlertSaveImage = string.Empty;
            IsVisibleSaveButton = false;

            try
            {
                var title = $"QrCode {AppInfo.Name}";
                // Day, month and four-digit year joined by underscores. This keeps slashes out of
                // the file name.
                var date = DateTime.Now.ToString("dd_MM_yyyy");
                var filename = string.Format(Images.WalletRechargeImageFilename, date, BillNumber);
                await FileSystemService.Current.CaptureAndSaveAsync(filename, (path) =>
                {
                    // A non-blank path means success. Android shows the real path and other
                    // platforms show "Albums". A blank path is reported as a failure.
                    if (!string.IsNullOrWhiteSpace(path))
                        AlertSaveImage = string.Format(Strings.OperatorFeeDetailSaveImageSuccess, Utils.Android ? path : "Albums");
                    else
                        AlertSaveImage = Strings.OperatorFeeDetailSaveImageFail;
                }, title);
            }
            catch (Exception e)
            {
                Logger.Debug("WalletRechargeQrPayPageViewModel SavePhotoExecute = ", e);
                AlertSaveImage = Strings.OperatorFeeDetailSaveImageFail;
            }

            // Reached after both success and a caught exception, so the button always returns.
            IsVisibleSaveButton = true;
        }
    }
}
