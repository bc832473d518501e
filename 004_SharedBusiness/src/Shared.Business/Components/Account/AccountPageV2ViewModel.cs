/*
 * Drives the account screen. The constructor wires the commands, starts a bonus-point request
 * without waiting for it, reads the member-card and driver-join settings, builds the menu list and
 * loads the avatar. Bonus points reach BonusPoints through the request's completion callback or
 * through the exchange page's callback, and SetProperty updates the bindings. Member-card actions
 * go through MemberCardUtils.GetMemberCard before navigating, and do nothing while UseMemberCard
 * is false. Menu taps arrive as Syncfusion ItemTappedEventArgs and run the tapped item's Action.
 */
using System;
using System.Collections.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using Shared.Business.Components.MemberCard;
using Shared.Business.Languages;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Utilities;
using Shared.Connect.Controller.Card;
using Shared.Connect.Http;
using Shared.Connect.ModelConfig;
using Shared.Core;
using Shared.Core.Dependency;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Syncfusion.ListView.XForms;
using Xamarin.Forms.GoogleMaps;
using Shared.Business.Config;
using Shared.Business.Components.Support;

namespace Shared.Business.Components.Account
{
    /// <summary>
    /// View model of account page
    /// </summary>
    public partial class AccountPageV2ViewModel : ViewModel
    {
        public DelegateCommand BonusPointDetailCommand { get; set; }
        public DelegateCommand TapMemberCardCommand { get; set; }
        public DelegateCommand ExchangePointCommand { get; set; }
        public DelegateCommand OpenAccountDetailPageCommand { get; set; }

        public DelegateCommand<object> ListViewTapCommand { get; set; }
        public DelegateCommand RefreshBonusPointCommand { get; set; }

        /// <summary>
        /// The setter swaps the backing list without raising a property-change notification, unlike
        /// BonusPoints and UseMemberCard.
        /// </summary>
        public ObservableCollection<AccountItemInfo> AccountItemList { get => _accountItemList; set => _accountItemList = value; }

        private ObservableCollection<AccountItemInfo> _accountItemList;

        /// <summary>
        /// Number of bonus points the user has
        /// </summary>
        private int _bonusPoints;
        public bool IsDriverJoinApp { set; get; }
        public int BonusPoints { get => _bonusPoints; set => SetProperty(ref _bonusPoints, value); }

        private bool _useMemberCard;
        public bool UseMemberCard { get => _useMemberCard; set => SetProperty(ref _useMemberCard, value); }

        public ImageViewModel<string> AvatarVM { set; get; }

        public AccountPageV2ViewModel()
        {
            ListViewTapCommand = new DelegateCommand<object>(ListViewTapItem);

            RefreshBonusPointCommand = new DelegateCommand(RefreshBonusPoint);
            BonusPointDetailCommand = new DelegateCommand(BonusPointDetail);
            TapMemberCardCommand = new DelegateCommand(TapMemberCard);
            ExchangePointCommand = new DelegateCommand(OnExchangePoint);

            AvatarVM = new ImageViewModel<string>();

            // GetBonusPoint is async void, so construction goes on at once and BonusPoints stays 0
            // until the request completes.
            GetBonusPoint();

            OpenAccountDetailPageCommand = new DelegateCommand(OpenAccountDetailPage);
            MemberCardAndBonusPointConfig memberCardAndBonusPointConfig = ConfigParam.GetMemberCardAndBonusPointConfig();

            // This must be set before GenerateSupportItemInfo runs, because that method reads
            // UseMemberCard to decide whether the member-card item is added.
            UseMemberCard = memberCardAndBonusPointConfig.UseMemberCard;
            IsDriverJoinApp = ConfigParam.GetBoolean("DRIVER_JOIN_APP", false);

            GenerateSupportItemInfo();
            CreateAvatarView();
        }

        /// <summary>
        /// Rebuilds the avatar image and display name from SessionStore.User each time the view
        /// appears, not only at construction.
        /// </summary>
        public override void OnAppearView()
        {
            CreateAvatarView();
        }

        private void CreateAvatarView()
        {
            RetrieveImageService.RetrieveImageFromBase64(SessionStore.User.ProfileImageBase64, imageSource =>
            {
                AvatarVM.Source = imageSource;
            }, Images.IcUserMenu);
            User user = SessionStore.User;
            // The display text comes from UiUtils.GetFullName, given the user's name, phone and
            // gender.
            AvatarVM.Model = UiUtils.GetFullName(user.Name, user.Phone, user.Gender);
        }

        private async void GetBonusPoint()
        {
            // Being offline only shows the no-network notice and does not return, so the request
            // below is still sent.
            if (!IsNetConnected())
            {
                new WaitViewViewModel().SetNotNetwork();
            }

            BonusPointsRequest bonusPointRequest = new BonusPointsRequest
            {
                Username = SessionStore.User.Phone
            };

            // Errors are passed to an empty handler, so a failed request leaves BonusPoints at its
            // previous value.
            await new BonusPointsController().OnSubscribe(bonusPointRequest)
                                             .OnError((i, response) =>
                                             {
                                             }).OnComplete(response =>
                                             {
                                                 // A null response also leaves the current value in
                                                 // place.
                                                 if (response != null)
                                                 {
                                                     BonusPoints = response.CurrentPoints;
                                                 }
                                             });
        }

        private void RefreshBonusPoint()
        {
            GetBonusPoint();
        }

        private async void BonusPointDetail()
        {
            if (UseMemberCard)
            {
                // The response is not used; the detail page opens only once GetMemberCard invokes
                // this callback.
                MemberCardUtils.GetMemberCard(response =>
                {
                    PageMap.Next(new BonusPointDetailPage());
                }, true);
            }
        }

        private async void TapMemberCard()
        {
            if (UseMemberCard)
            {
                // The member card page opens only through the callback, once GetMemberCard
                // delivers the card.
                MemberCardUtils.GetMemberCard(PageMap.ShowMemberCardPage, true);
            }
        }

        private async void OnExchangePoint()
        {
            if (UseMemberCard)
            {
                MemberCardUtils.GetMemberCard(response =>
                {
                    // The page gets a callback that writes the new balance straight into
                    // BonusPoints, so this screen shows the result without another request.
                    PageMap.Next(new PointToMoneyPage(value =>
                    {
                        BonusPoints = value;
                    }));
                }, true);
            }
        }

        private void GenerateSupportItemInfo()
        {
            // The language entry takes its flag and native name from LanguageManager.Active when
            // the list is built. Because the list is built only in the constructor, it keeps those
            // values afterwards.
            _accountItemList = new ObservableCollection<AccountItemInfo>
            {
                new AccountItemInfo{ TitleName = Strings.HomeFeedbackTitle, IconName = "\uF086", Action = ()=> PageMap.Next(new FeedBackPage()), Index = 2 },

                new AccountItemInfo{ TitleName = Strings.HomeAboutTitle, IconName = "\uF05A", Action = () => PageMap.Next(new AboutPage()), Index = 3},

                new AccountItemInfo{ TitleName = Strings.HomeHelpTitle, IconName = "\uF059", Action = ()=> PageMap.Next(new SupportPage()), Index = 4},

                new AccountItemInfo{ TitleName = Strings.HomeLanguageTitle, IconName = "\uF57E", ImageSource = LanguageManager.Active.Flag, RightText = LanguageManager.Active.Native, Action = ()=> LanguageListPopup.Show() , Index = 5},
            };

            if (UseMemberCard)
            {
                // With member cards enabled the card entry is placed first, giving five items.
                // Otherwise the list has four, starting with feedback.
                _accountItemList.Insert(0, new AccountItemInfo { TitleName = Strings.HomeCardTitle, IconName = "\uF2C2", Action = () => TapMemberCard(), Index = 0 });
            }
        }

        private void OpenAccountDetailPage()
        {
            PageMap.NavigationNextPage.ShowAccountDetailPage();
        }

        private async void ListViewTapItem(object obj)
        {
            // Any exception from the cast or from the item's Action is caught and ignored, so a
            // failing tap has no visible effect.
            try
            {
                // Tap arguments of any other type are ignored.
                if (!(obj is Syncfusion.ListView.XForms.ItemTappedEventArgs itemTappedEvent))
                    return;

                // Only Record items that carry data run their Action.
                if (itemTappedEvent.ItemType != Syncfusion.ListView.XForms.ItemType.Record
                    || itemTappedEvent.ItemData == null)
                    return;

                ((AccountItemInfo)itemTappedEvent.ItemData).Action();
            }
            catch (Exception ex)
            {

            }
        }
    }
}
