/*
 * View model of a profile tab. It shows the signed-in user's name and avatar from SessionStore. On
 * each tab reload or update it fetches the member card to fill in the QR code, bonus points, a
 * reject warning and a rank-dependent gradient. Commands push the support, feedback, promotion,
 * perk and account pages or open the terms web view. The name and avatar refresh whenever an
 * AccountUserInfo message arrives from either account view model.
 */
using System;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Extensions;
using Shared.Business.Components.Account;
using Shared.Business.Components.Promotion;
using Shared.Business.Components.Support;
using Shared.Business.Config;
using Shared.Business.Form;
using Shared.Business.Languages;
using Shared.Business.Models;
using Shared.Business.PartnerComponents.GalteTix.Wallet;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Utilities;
using Shared.Connect;
using Shared.Connect.Controller;
using Shared.Connect.Controller.Card;
using Shared.Core;
using Shared.Core.Dependency;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.GalteTix.AboutMe
{
    public class AboutMeTabViewModel : ViewModel, ITabItem, ITabReload, ITabUpdate, ITabAppear
    {
        private ImageViewModel _qrCodeUrl;
        private string _userName;
        private ImageSource _linkAvatar;
        private LanguageViewModel _language;
        private int _bonusPoints;
        private GradientViewModel _gradient;
        private bool _isWarningShow;

        public ImageViewModel QrCodeUrl
        {
            get => _qrCodeUrl;
            set => SetProperty(ref _qrCodeUrl, value);
        }

        public int BonusPoints
        {
            get => _bonusPoints;
            set => SetProperty(ref _bonusPoints, value);
        }

        public GradientViewModel Gradient
        {
            get => _gradient;
            set => SetProperty(ref _gradient, value);
        }

        public string UserName
        {
            get => _userName;
            set => SetProperty(ref _userName, value);
        }

        public ImageSource LinkAvatar
        {
            get => _linkAvatar;
            set => SetProperty(ref _linkAvatar, value);
        }

        public LanguageViewModel Language
        {
            get => _language;
            set => SetProperty(ref _language, value);
        }

        public DelegateCommand SupportCommand { get; set; }
        public DelegateCommand FeedbackCommand { get; set; }
        public DelegateCommand PromotionCommand { get; set; }
        public DelegateCommand MembershipPerkCommand { get; set; }
        public DelegateCommand AccountInfoTapCommand { get; set; }
        public DelegateCommand OpenPolicyCommand { get; set; }
        
        public bool IsWarningShow
        {
            get => _isWarningShow;
            set => SetProperty(ref _isWarningShow, value);
        }

        public AboutMeTabViewModel()
        {
            this.SupportCommand = new DelegateCommand(SupportExecute);
            this.OpenPolicyCommand = new DelegateCommand(OpenPolicyExecute);
            this.FeedbackCommand = new DelegateCommand(FeedbackExecute);
            this.PromotionCommand = new DelegateCommand(PromotionExecute);
            this.MembershipPerkCommand = new DelegateCommand(MembershipPerkExecute);
            this.AccountInfoTapCommand = new DelegateCommand(AccountInfoTapExecute);
            // The active language is the starting value, and LanguageListPopup.Show is passed as
            // the view model's action.
            this.Language = new LanguageViewModel(LanguageManager.Active, LanguageListPopup.Show);
            // ZoomQrPopupExecute is passed as the image view model's action.
            this.QrCodeUrl = new ImageViewModel(ZoomQrPopupExecute);

            // Reads SessionStore.User at once, so a user must be in the session before this view
            // model is created.
            this.UpdateFullName();
            // Both subscriptions use the same message name; the User payload is ignored, and the
            // name and avatar are read again from SessionStore.
            MessagingCenter.Subscribe<AccountDetailViewModel, User>(this, "AccountUserInfo", (sender, value) => { this.UpdateFullName(); });
            MessagingCenter.Subscribe<AccountEditViewModel, User>(this, "AccountUserInfo", (sender, value) => { this.UpdateFullName(); });
        }

        private async void ZoomQrPopupExecute()
        {
            // With no QR image loaded there is nothing to zoom.
            if (QrCodeUrl.Source == null)
            {
                return;
            }

            await LfPopupPage.Show(new ZoomQrPopup(QrCodeUrl.Source));
        }

        private void PromotionExecute()
        {
            PageMap.Next(new PromotionCodePage());
        }
        private void MembershipPerkExecute()
        {
            PageMap.Next(new MembershipPerkPage());
        }

        private void FeedbackExecute()
        {
            PageMap.Next(new FeedBackPage());
        }

        private void SupportExecute()
        {
            PageMap.Next(new SupportPage());
        }

        private static void AccountInfoTapExecute()
        {
            PageMap.NavigationNextPage.ShowAccountDetailPage();
        }

        private static void OpenPolicyExecute()
        {
            var url = ConfigParam.GetUrlConfig();

            // A blank TermAndPolicyUrl in the URL config falls back to ConfigSystem.TermOfUserUrl
            // formatted with NetStore.Current.Admin.
            PageMap.ShowWebView(new WebViewPageParams
            {
                Title = Strings.TermAndPolicy,
                Header = Strings.TermAndPolicy,
                WebUrl = !string.IsNullOrWhiteSpace(url.TermAndPolicyUrl) ? url.TermAndPolicyUrl : ConfigSystem.TermOfUserUrl.Formats(NetStore.Current.Admin)
            });
        }

        /// <summary>
        /// Declared async void, so callers do not wait for it; a failed card fetch returns early
        /// and leaves the previous card values on screen.
        /// </summary>
        private async void UpdateData()
        {
            var data = await GetMemberCard();
            if (data == null)
            {
                return;
            }
            // The warning shows only for a card whose status is Reject.
            IsWarningShow = data.Status == CardPaymentStatus.Reject;
            this.QrCodeUrl.Source = (ImageSource)data.CardDetail?.QRCode;
            // Zero when the response carries no card detail.
            this.BonusPoints = data.CardDetail?.BonusPoint ?? 0;
            // A null CardDetail, or any rank other than Silver and Gold, takes the default
            // bronze-labelled style.
            switch (data.CardDetail?.MemberRankEnum)
            {
                case MemberRankEnum.Silver:
                    // Silver: white edges around a dark grey middle stop at 0.5, with dark text.
                    this.Gradient = new GradientViewModel
                    {
                        FirstColor = Color.White,
                        MiddleColor = Color.DarkGray,
                        LastColor = Color.White,
                        MiddleOffset = 0.5,
                        TextColor = Colors.TextColorDark,
                        TextDisplay = Strings.Silver,
                        IconColor = Color.LightSlateGray
                    };
                    break;
                case MemberRankEnum.Gold:
                    // Gold: dark goldenrod to goldenrod with a white stop at 0.7 and white text.
                    this.Gradient = new GradientViewModel
                    {
                        FirstColor = Color.DarkGoldenrod,
                        MiddleColor = Color.White,
                        LastColor = Color.Goldenrod,
                        MiddleOffset = 0.7,
                        TextColor = Color.White,
                        TextDisplay = Strings.Gold,
                        IconColor = Color.PaleGoldenrod
                    };
                    break;
                default:
                    this.Gradient = new GradientViewModel
                    {
                        FirstColor = Color.FromHex("#d7c797"),
                        MiddleColor = Color.White,
                        LastColor = Color.FromHex("#d7c797"),
                        MiddleOffset = 0.5,
                        TextColor = Color.LightSlateGray,
                        TextDisplay = Strings.Bronze,
                        IconColor = Color.LightSlateGray
                    };
                    break;
            }
        }

        protected void UpdateFullName()
        {
            var user = SessionStore.User;
            // UiUtils.GetFullName builds the displayed name from the session user's name, phone
            // and gender.
            UserName = UiUtils.GetFullName(user.Name, user.Phone, user.Gender);
            // LinkAvatar is assigned only inside the callback the image service invokes, with
            // Images.IcUserMenu passed along with the base64 data.
            RetrieveImageService.RetrieveImageFromBase64(SessionStore.User.ProfileImageBase64, imageSource => LinkAvatar = imageSource, Images.IcUserMenu);
        }

        /// <summary>
        /// Sends the session user's phone and password, then turns the callbacks into a return
        /// value: null when OnError fired, otherwise the response given to OnComplete.
        /// </summary>
        private static async Task<MemberCardV2Response> GetMemberCard()
        {
            // If neither callback runs, this empty response is returned instead of null.
            var result = new MemberCardV2Response();
            var failed = false;

            var body = new MemberCardV2Request
            {
                Mobile = SessionStore.User.Phone,
                Password = SessionStore.User.Password
            };

            await new GetCardDetailV2Controller().OnSubscribe(body).OnError((i, response) =>
            {
                // Once this is set, the result is discarded even if OnComplete also ran.
                failed = true;
                
            }).OnComplete(response =>
            {
                result = response;
            });
            return failed ? null : result;
        }

        #region ITabItem

        /// <summary>
        /// Appearing and disappearing do nothing; data loads only through reload and update.
        /// </summary>
        public void OnTabAppearView()
        {
        }


        public void OnTabDisappearView()
        {
        }

        #endregion

        #region ITabReload

        /// <summary>
        /// Reload and update both start the same member card refresh.
        /// </summary>
        public void OnTabReload()
        {
            UpdateData();
        }

        #endregion

        #region ITabUpdate

        public void OnTabUpdate()
        {
            UpdateData();
        }

        #endregion
    }

    public partial class GradientViewModel
    {
        /// <summary>
        /// Position of the middle colour along the gradient: 0.5 or 0.7, as set in UpdateData.
        /// </summary>
        public double MiddleOffset { get; set; }
        /// <summary>
        /// The rank label text, such as Strings.Silver, set in UpdateData.
        /// </summary>
        public string TextDisplay { get; set; }
    }
}
