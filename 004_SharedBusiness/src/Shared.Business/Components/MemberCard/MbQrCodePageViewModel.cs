/*
 * Backs the member QR code page. UpdateParam receives a layout and an MbQrCodeProperty, stores
 * both, and adds a QrImagePage built from that property to the layout. Three commands then act on
 * the stored data: copying the account number to the clipboard, capturing the layout as a
 * white-backed image and saving it through FileSystemService after a permission check, and opening
 * the wallet recharge link with the account details and the session user's phone. UpdateParam must
 * run before any command, because every command reads Property and the save command also reads
 * StackUnion.
 */
using System;
using ImageFromXamarinUI;
using Newtonsoft.Json;
using Shared.Core;
using Shared.Core.Constant;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Business;
using Shared.Business.Storage;
using Shared.Business.Utilities;
using Shared.Business.WebViewConfig;
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;

using Xamarin.Forms;
using Xamarin.CommunityToolkit.Extensions;
using Device = Xamarin.Forms.Device;



namespace Shared.Business.Components.MemberCard
{
    public class MbQrCodePageViewModel : ViewModel
    {
        #region == Variable ==

        private MbQrCodeProperty _property;
        #endregion == Variable ==

        #region == Property ==
        public DelegateCommand CopyAccountNumberCommand { get; set; }
        public MbQrCodeProperty Property
        {
            get => _property;
            set => SetProperty(ref _property, value);
        }
        /// <summary>
        /// Layout supplied by UpdateParam. It hosts the QrImagePage and is the view captured when
        /// saving, so whatever it holds at save time appears in the image.
        /// </summary>
        public StackLayout StackUnion { get; set; }
        public DelegateCommand SaveQrImageCommand { get; set; }

        public DelegateCommand BankCommand { get; set; }
        #endregion == Property ==

        #region == Constructor ==

        public MbQrCodePageViewModel()
        {
            SaveQrImageCommand = new DelegateCommand(SaveQrImageExecute, 500);
            CopyAccountNumberCommand = new DelegateCommand(CopyAccountNumberExecute, 500);
            BankCommand = new DelegateCommand(ShowWalletRechargeLink, 500); 
        }

        #endregion == Constructor ==

        #region == Override ==

        public override async void OnCreateView()
        {
            base.OnCreateView();

        }
        #endregion == Override ==

        #region == Utilities ==
        private void CopyAccountNumberExecute()
        {
            // The clipboard write is started and the toast is shown straight away, with the same
            // account number formatted into the CopiedContent text.
            Clipboard.SetTextAsync(Property.AccountNumber);
            Toast.Show(StringExtender.Formats(Shared.Core.Resources.Strings.CopiedContent, Property.AccountNumber), ToastDuration.Long);
        }

        /// <summary>
        /// Both branches run the same capture-and-save sequence and differ only in which
        /// PermissionUtils request gates it. A denied permission ends the method with no toast or
        /// log.
        /// </summary>
        private async void SaveQrImageExecute()
        {          
            #region if Android Version <= 9
            if (!AndroidVersion.Q)
            {
                var grantedWritePhotosPermission = await PermissionUtils.RequestWritePhotos();
                if (grantedWritePhotosPermission)
                {
                    // The file name is the account number, an underscore and the local time as 14
                    // digits (year, month, day, hour, minute, second). For example, account 12345
                    // gives 12345_ followed by those digits, and two saves within the same second
                    // produce the same name.
                    var cuurentTime = DateTime.Now.ToString("yyyyMMddHHmmss");
                    var imageName = $"{Property.AccountNumber}_{cuurentTime}";                                
                    // Capture and save share one try block, so a failure in either one is logged
                    // and reported with the SaveImageFail toast.
                    try
                    {
                        // Renders the current StackUnion to an image stream on a white background.
                        var stream = await StackUnion.CaptureImageAsync(Xamarin.Forms.Color.White);
                        // The callback receives the saved path, and a null, empty or whitespace
                        // path is treated as a failed save. The trailing QrCode argument is passed
                        // through to the save call as given.
                        await FileSystemService.Current.SaveViewImageAsync(stream, imageName,                             
                        path =>
                        {
                            if (!string.IsNullOrWhiteSpace(path))
                            {
                                Logger.Debug($"Path Image *** === {path}");
                                Toast.Show(Shared.Core.Resources.Strings.SaveImageSuccess, ToastDuration.Long);
                            }
                            else
                            {
                                Logger.Debug("Path Image Empty");
                                Toast.Show(Shared.Core.Resources.Strings.SaveImageFail, ToastDuration.Long);
                                // Only on iOS does a failed save also show a dialog, whose accept
                                // action opens the app settings through NativeHelperService.
                                if (Xamarin.Forms.Device.RuntimePlatform == "iOS")
                                {
                                    PairDialog.Get()
                                        .SetAcceptLabel(Strings.Settings)
                                        .SetCancelLabel(Strings.BtnDismiss)
                                        .SetMessage(Strings.AccessStoragePermissionSettingTitleT)
                                        .SetAcceptAction(popup => NativeHelperService.Current.OpenAppSetting(""))
                                        .ShowAsync();
                                }
                            }
                        }, "QrCode");
                    }
                    catch (Exception e)
                    {
                        Logger.Debug($"SaveQrImageExecute Exception: {e.Message}");
                        Toast.Show(Shared.Core.Resources.Strings.SaveImageFail, ToastDuration.Long);
                    }
                }
                else
                {
                    return;
                }
            }
            #endregion
            #region
            else // Android Q (10)
            {
                var grantedWritePhotosPermission = await PermissionUtils.RequestOpenPhotos();
                if (grantedWritePhotosPermission)
                {
                    var cuurentTime = DateTime.Now.ToString("yyyyMMddHHmmss");
                    var imageName = $"{Property.AccountNumber}_{cuurentTime}";
                    try
                    {
                        var stream = await StackUnion.CaptureImageAsync(Xamarin.Forms.Color.White);
                        await FileSystemService.Current.SaveViewImageAsync(stream, imageName, 
                        path =>
                        {
                            if (!string.IsNullOrWhiteSpace(path))
                            {
                                Logger.Debug($"Path Image *** === {path}");
                                Toast.Show(Shared.Core.Resources.Strings.SaveImageSuccess, ToastDuration.Long);
                            }
                            else
                            {
                                Logger.Debug("Path Image Empty");
                                Toast.Show(Shared.Core.Resources.Strings.SaveImageFail, ToastDuration.Long);
                                if (Xamarin.Forms.Device.RuntimePlatform == "iOS")
                                {
                                    PairDialog.Get()
                                        .SetAcceptLabel(Strings.Settings)
                                        .SetCancelLabel(Strings.BtnDismiss)
                                        .SetMessage(Strings.AccessStoragePermissionSettingTitleT)
                                        .SetAcceptAction(popup => NativeHelperService.Current.OpenAppSetting(""))
                                        .ShowAsync();
                                }
                            }
                        }, "QrCode");                       
                    }
                    catch (Exception e)
                    {
                        Logger.Debug($"SaveQrImageExecute Exception: {e.Message}");
                        Toast.Show(Shared.Core.Resources.Strings.SaveImageFail, ToastDuration.Long);
                    }
                }
                else
                {
                    return;
                }
            }
            #endregion
        }

        /// <summary>
        /// Property is assigned before the QrImagePage is constructed, so the page is built from
        /// the new property. Each call adds another QrImagePage to the layout without removing
        /// earlier children.
        /// </summary>
        public void UpdateParam( StackLayout stackUnion, MbQrCodeProperty property)
        {
            StackUnion = stackUnion;
            Property = property;

            StackUnion.Children.Add(new QrImagePage(Property));

        }

        private void ShowWalletRechargeLink()
        {
            // The parameters come from the current Property plus the phone of SessionStore.User,
            // so both must be set when the command runs.
            PageMap.ShowWalletRechargeLink(new WalletRechargeLinkParams()
            {
                Type = UrlCommonWebType.WalletRecharge,
                ANumber = Property.AccountNumber,
                AName = Property.Name,
                Bank = Property.BankName,
                Phone = SessionStore.User.Phone
            });
        }


        #endregion == Utilities ==
    }
}
