/*
 * Drives a member card screen. LoadSucceed takes a MemberCardParam and fills in the QR code
 * source, expiry, spending limit, serial and owner name. It then picks a PIN strategy and rebuilds
 * the navigation list, keeping only enabled entries. Balances start masked: tapping the money
 * toggle fetches the card again before showing amounts, and leaving the view masks them again. The
 * nested PIN classes keep a back-reference to this view model, and after a PIN change they
 * re-fetch the card and pass it back into LoadSucceed, so the whole screen refreshes.
 */
using Shared.Business.Components.MemberCard.PinCode;
using Shared.Business.Config;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.MemberCard.Payment;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Utilities;
using Shared.Connect.Controller.Card;
using Shared.Connect.ModelConfig;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Syncfusion.DataSource.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace Shared.Business.Components.MemberCard
{
    public class MemberCardViewModel : ListViewViewModel<MemberCardNavigationItem>
    {
        /// <summary>
        /// Read once per instance. It supplies the fallback flags for PIN display, PIN change, QR
        /// scanning and gift money when the card itself does not decide.
        /// </summary>
        protected readonly MemberCardAndBonusPointConfig Config = ConfigParam.GetMemberCardAndBonusPointConfig();

        #region Properties.

        private string _qrCodeUrl;
        public string QrCodeUrl
        {
            get => _qrCodeUrl;
            set => SetProperty(ref _qrCodeUrl, value);
        }

        private string _cardStatus;
        public string CardStatus
        {
            get => _cardStatus;
            set => SetProperty(ref _cardStatus, value);
        }

        private LabelViewModel _cardExpireDate;
        public LabelViewModel CardExpireDate
        {
            get => _cardExpireDate;
            set => SetProperty(ref _cardExpireDate, value);
        }

        private IconTextViewModel _cardTotalMoney;
        public IconTextViewModel CardTotalMoney
        {
            get => _cardTotalMoney;
            set => SetProperty(ref _cardTotalMoney, value);
        }

        private string _cardBonusMoney;
        public string CardBonusMoney
        {
            get => _cardBonusMoney;
            set => SetProperty(ref _cardBonusMoney, value);
        }

        private string _userName;
        public string UserName
        {
            get => _userName;
            set => SetProperty(ref _userName, value);
        }

        private string _serial;
        public string Serial
        {
            get => _serial;
            set => SetProperty(ref _serial, value);
        }

        private LabelViewModel<string, int> _cardLimit;
        public LabelViewModel<string, int> CardLimit
        {
            get => _cardLimit;
            set => SetProperty(ref _cardLimit, value);
        }
        #endregion

        protected MemberCardParam Params;
        /// <summary>
        /// Reads Params, so it needs LoadSucceed to have run first. When the param has no card,
        /// each read returns a fresh empty model, so values written through it are not kept.
        /// </summary>
        protected MemberCardV7Model Model => Params.AssociateCard ?? new MemberCardV7Model();

        public DelegateCommand ZoomQrCodeCommand { get; set; }

        public MemberCardViewModel()
        {
            // CardTotalMoney must exist before TurnOffMoney runs, because TurnOffMoney writes to
            // it.
            ZoomQrCodeCommand = new DelegateCommand(ZoomQrCodeExecute);
            CardExpireDate = new LabelViewModel {IsVisible = false};
            CardLimit = new LabelViewModel<string, int>();
            CardTotalMoney = new IconTextViewModel(OnShowMoney);
            TurnOffMoney();

            QrCodeUrl = string.Empty;
        }

        /// <summary>
        /// Default strategy. It returns a disabled item, which InitNavigation filters out, so no
        /// PIN entry appears in the menu.
        /// </summary>
        protected class MemberCardNoPin
        {
            protected readonly MemberCardViewModel ViewModel;

            public MemberCardNoPin(MemberCardViewModel viewModel)
            {
                ViewModel = viewModel;
            }

            public virtual MemberCardNavigationItem CreatePinMenu()
            {
                return new MemberCardNavigationItem
                {
                    Enable = false
                };
            }
        }

        private class MemberCardChangePin : MemberCardNoPin
        {
            public MemberCardChangePin(MemberCardViewModel viewModel) : base(viewModel)
            {
            }

            /// <summary>
            /// Menu entry that opens the change-PIN page. It is used when the card does not show
            /// its PIN but the config allows changing it.
            /// </summary>
            public override MemberCardNavigationItem CreatePinMenu()
            {
                return new MemberCardNavigationItem
                {
                    Enable = true,
                    DrawerIcon = "\uF30D",
                    DrawerName = Core.Resources.Strings.ChangePinTitle,
                    ItemClick = Tapped
                };
            }

            private void Tapped()
            {
                PageMap.Next(new ChangePinPageV3(new ChangePinParam
                {
                    Serial = ViewModel.Serial,
                    CurrentPin = ViewModel.Model.PaymentPin,
                    Callback = s =>
                    {
                        // Stores the new PIN on the current model, then reloads the card. The
                        // reply goes through the private LoadSucceed overload, which carries both
                        // status and message.
                        ViewModel.Model.PaymentPin = s;
                        MemberCardUtils.GetMemberCard(ViewModel.LoadSucceed, true);
                    }
                }));
            }
        }

        private class MemberCardShowPin : MemberCardNoPin
        {
            public MemberCardShowPin(MemberCardViewModel viewModel) : base(viewModel)
            {
            }

            public override MemberCardNavigationItem CreatePinMenu()
            {
                return new MemberCardNavigationItem
                {
                    Enable = true,
                    DrawerIcon = "\uF30D",
                    DrawerName = Core.Resources.Strings.PaymentPinInfo,
                    ItemClick = Tapped
                };
            }

            private void Tapped()
            {
                PageMap.Next(new ShowPinPage(new ShowPinParam
                {
                    Serial = ViewModel.Serial,
                    PinCode  = ViewModel.Model.PaymentPin,
                    ChangePinCallback = s =>
                    {
                        ViewModel.Model.PaymentPin = s;
                        // Only AssociateCard is passed on, so Message stays unset and CardStatus
                        // is cleared after this reload.
                        MemberCardUtils.GetMemberCard(response =>
                        {
                            ViewModel.LoadSucceed(new MemberCardParam
                            {
                                AssociateCard = response.AssociateCard
                            });
                        }, true);
                    }
                }));
            }
        }

        /// <summary>
        /// Assigned by InitPinMenu on every load, and read by InitNavigation when it builds the PIN
        /// menu entry.
        /// </summary>
        protected MemberCardNoPin MemberCardPin;

        /// <summary>
        /// Order of precedence: show PIN, then change PIN, then none. For example, if the card's
        /// IsPin is null, Config.IsPin is false and Config.IsChangePin is true, the change-PIN
        /// strategy is chosen.
        /// </summary>
        private void InitPinMenu()
        {
            if (IsVisibleShowPin())
            {
                MemberCardPin = new MemberCardShowPin(this);
                return;
            }

            if (Config.IsChangePin)
            {
                MemberCardPin = new MemberCardChangePin(this);
                return;
            }

            MemberCardPin = new MemberCardNoPin(this);
        }

        public virtual void LoadSucceed(MemberCardParam param)
        {
            Params = param;
            var model = Model;
            // Non-blank SummaryInfo is used as-is. Otherwise the system QR URL template is filled
            // with the session's admin value, the card serial and 4.
            QrCodeUrl = string.IsNullOrWhiteSpace(model.SummaryInfo)
                ? string.Format(ConfigSystem.CardQrcodeUrl, SessionStore.Net.Admin, model.Serial, 4)
                : model.SummaryInfo;

            CardStatus = param.Message;

            // Unlimited cards and a zero or negative ExpireDate leave the expiry label as it was.
            // Otherwise the timestamp is shown as month/two-digit year.
            if (!model.IsUnlimited && model.ExpireDate > 0)
            {
                CardExpireDate.IsVisible = true;
                CardExpireDate.Text =
                    Utils.ConvertLongToDay(model.ExpireDate, "MM/yy");
            }

            // The limit is shown only when it is positive. It is kept both as a raw number in
            // Model and as formatted money in Text.
            if (model.LimitMoney > 0)
            {
                CardLimit.IsVisible = true;
                CardLimit.Model = model.LimitMoney;
                CardLimit.Text = Utils.FormatVndMoney(model.LimitMoney);
            }
            else
            {
                CardLimit.IsVisible = false;
            }

            Serial = model.Serial;
            // Falls back to the logged-in user's full name when the card has no owner name.
            UserName = string.IsNullOrEmpty(model.CardOwnerName) ? UiUtils.GetFullName(SessionStore.User) : model.CardOwnerName;

            // Must come before InitNavigation, which calls MemberCardPin.CreatePinMenu.
            InitPinMenu();
            InitNavigation(model);
        }

        /// <summary>
        /// Adapts a card-detail service reply into a MemberCardParam so both load paths share the
        /// same logic.
        /// </summary>
        private void LoadSucceed(CustGetCardDetailV7Response response)
        {
            LoadSucceed(new MemberCardParam
            {
                AssociateCard = response.AssociateCard,
                Status = response.Status,
                Message = response.Message
            });
        }

        /// <summary>
        /// A card-level IsGiftMoney value wins. Without one, credit-paid cards are excluded; for
        /// example, a null flag with PaidMethod Credit gives false whatever the config says. Only
        /// then does the config flag decide.
        /// </summary>
        private bool IsEnableGiftMoney()
        {
            if (Model.IsGiftMoney.HasValue)
                return Model.IsGiftMoney.Value;

            if (Model.PaidMethod == CardPaidMethod.Credit)
                return false;

            return Config.UseGiftMoneyFeature;
        }

        /// <summary>
        /// A card-level IsPin value overrides the configured default.
        /// </summary>
        private bool IsVisibleShowPin()
        {
            if (Model.IsPin.HasValue)
                return Model.IsPin.Value;
            return Config.IsPin;
        }

        private void InitNavigation(MemberCardV7Model model)
        {
            // Replaces DataSet on each load. Entries keep this fixed order, and any with Enable
            // false are dropped. Top-up only appears for cards paid by the Save method.
            DataSet =
                new List<MemberCardNavigationItem>
                {
                    new MemberCardNavigationItem
                    {
                        Enable = Config.IsScanQr,
                        DrawerIcon = "\uF029",
                        DrawerName = Strings.CardScanQrCode,
                        ItemClick = ScanQrCodeTapped
                    },
                    new MemberCardNavigationItem
                    {
                        Enable = model.PaidMethod == CardPaidMethod.Save,
                        DrawerIcon = "\uF651",
                        DrawerName = Strings.TopUpToCard,
                        ItemClick = OnTopUpToCard
                    },
                    new MemberCardNavigationItem
                    {
                        Enable = IsEnableGiftMoney(),
                        DrawerIcon = "\uF81D",
                        DrawerName = Strings.GiftMoney,
                        ItemClick = ToTransferMoneyPage
                    },
                    new MemberCardNavigationItem
                    {
                        Enable = true,
                        DrawerIcon = "\uF1DA",
                        DrawerName = Strings.MemberCardHistory,
                        ItemClick = OnPaymentHistory
                    },
                MemberCardPin.CreatePinMenu()
                }.Where(item => item.Enable).ToObservableCollection();
        }

        public override void OnCreateView()
        {
        }

        public override void OnDisappearView()
        {
            // Masks the balances whenever the page goes away, so they are hidden again on return.
            TurnOffMoney();
        }

        private void OnPaymentHistory()
        {
            PageMap.Next(new PaymentHistoryPage(Model));
        }

        private void OnTopUpToCard()
        { 
            MemberCardUtils.ShowTopUpCardPage(Model, Config);
        }

        private void ScanQrCodeTapped()
        {
            PageMap.Next(new QrScannerPage(new QrScannerParam {Serial = Serial}));
        }

        private void ToTransferMoneyPage()
        {
            PageMap.Next(new GiftMoneyPage(Model));
        }

        /// <summary>
        /// Acts as a toggle. If amounts are visible, it hides them. Otherwise it fetches the card
        /// without validation.
        /// </summary>
        private void OnShowMoney()
        {
            if (CardTotalMoney.IsVisible)
            {
                TurnOffMoney();
                return;
            }

            MemberCardUtils.GetMemberCardNoValidate(response =>
            {
                MemberCardUtils.CheckMemberCardWhenNotExist(response, check =>
                {
                    // When the check passes, the whole view is reloaded from the reply and its
                    // amounts are shown, using 0 if the reply has no card. Otherwise the amounts
                    // already held in the model are shown.
                    if (check)
                    {
                        LoadSucceed(response);
                        TurnOnMoney(response.AssociateCard?.CurrentMoney ?? 0, response.AssociateCard?.BonusMoney ?? 0);
                        return;
                    }

                    TurnOnMoney(Model.CurrentMoney, Model.BonusMoney);
                });
            }, null, true);
        }

        private void TurnOffMoney()
        {
            // The icon glyph and the Strings.Password mask text mark the hidden state. IsVisible
            // is the flag OnShowMoney tests.
            CardTotalMoney.IconText = "\uF070";
            CardTotalMoney.Text = Strings.Password;
            CardBonusMoney = Strings.Password;
            CardTotalMoney.IsVisible = false;
        }

        private void TurnOnMoney(int currentMoney, int bonusMoney)
        {
            // Amounts are ints, converted to double for the money formatter.
            CardTotalMoney.Text =
                Utils.FormatVndMoney((double) currentMoney);
            CardTotalMoney.IconText = "\uF06E";
            CardTotalMoney.IsVisible = true;
            CardBonusMoney = Utils.FormatVndMoney((double)bonusMoney);
        }

        private void ZoomQrCodeExecute()
        {
            // Opens a zoom popup built from whatever QrCodeUrl holds at tap time; before any load
            // that is an empty string.
            LfPopupPage.ShowAsync(new ZXingZoomQrPopup(QrCodeUrl));
        }

        public override void ItemTappedExecute(MemberCardNavigationItem t)
        {
            // Both a null item and an item without an action are ignored.
            t?.ItemClick?.Invoke();
        }
    }

    /// <summary>
    /// Adds no members; it gives the navigation list a concrete item type that carries Enable,
    /// icon, name and click action.
    /// </summary>
    public class MemberCardNavigationItem: NavigationItem<string>
    {
    }

    /// <summary>
    /// Input to LoadSucceed. Within this view model only AssociateCard and Message are read; Status
    /// is passed along but not used here.
    /// </summary>
    public class MemberCardParam
    {
        public CardPaymentStatus Status { get; set; }

        public string Message { get; set; }

        public MemberCardV7Model AssociateCard { get; set; }

    }
}
