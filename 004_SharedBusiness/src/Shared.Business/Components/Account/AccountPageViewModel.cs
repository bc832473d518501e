/*
 * Backs an account page. The constructor starts an asynchronous bonus-point fetch, reads the
 * member-card and bonus-point flags from configuration, builds the menu list and sets up the
 * avatar. UseMemberCard guards the card, point-detail and exchange commands. UseBonusPoint hides
 * the avatar and leaves out the card menu row. Each menu row carries its own Action delegate,
 * which ListViewTapItem runs when a row is tapped. BonusPoints is set both from the server
 * response and from the exchange page's callback.
 */
using System;
using System.Collections.ObjectModel;
using Shared.Core.MVVM;

namespace Shared.Business.Components.Account
{
    public class AccountPageViewModel : ViewModel
    {

        /// <summary>
        /// Menu rows shown on the page. GenerateSupportItemInfo assigns this field directly rather
        /// than going through the AccountItemList setter.
        /// </summary>
        private ObservableCollection<AccountItemInfo> _accountItemList;

        /// <summary>
        /// Holds the latest point total, written either by GetBonusPoint or by the exchange
        /// callback.
        /// </summary>
        private int _bonusPoints;
        private bool _useMemberCard;
        private bool _useBonusPoint;

        /// <summary>
        /// 显示积分详情
        /// </summary>
        public DelegateCommand BonusPointDetailCommand { get; set; }
        /// <summary>
        /// 显示会员卡
        /// </summary>
        public DelegateCommand TapMemberCardCommand { get; set; }

        public DelegateCommand ExchangePointCommand { get; set; }

        /// <summary>
        /// 菜单点击
        /// </summary>
        public DelegateCommand<object> ListViewTapCommand { get; set; }

        /// <summary>
        /// 积分刷新
        /// </summary>
        public DelegateCommand RefreshBonusPointCommand { get; set; }

        public ObservableCollection<AccountItemInfo> AccountItemList {
            get { return _accountItemList; }
            set
            {
                _accountItemList = value;
            }
        }

        public int BonusPoints
        {
            get { return _bonusPoints; }
            set
            {
                SetProperty(ref _bonusPoints, value, nameof(BonusPoints));
            }
        }

        public bool UseMemberCard
        {
            get { return _useMemberCard; }
            set
            {
                SetProperty(ref _useMemberCard, value, nameof(UseMemberCard));
            }
        }

        public bool UseBonusPoint
        {
            get { return _useBonusPoint; }
            set
            {
                SetProperty(ref _useBonusPoint, value, nameof(UseBonusPoint));
            }
        }

        public bool IsDriverJoinApp { get; set; }

        public ImageViewModel<string> AvatarVM { get; set; }


        public AccountPageViewModel()
        {
            // The commands and AvatarVM must exist before the calls below, because
            // CreateAvatarView writes to AvatarVM.
            ListViewTapCommand = new DelegateCommand<object>(ListViewTapItem, 500);
            RefreshBonusPointCommand = new DelegateCommand(RefreshBonusPoint, 500);
            BonusPointDetailCommand = new DelegateCommand(BonusPointDetail, 500);
            TapMemberCardCommand = new DelegateCommand(TapMemberCard, 500);
            ExchangePointCommand = new DelegateCommand(OnExchangePoint, 500);
            AvatarVM = new ImageViewModel<string>((Action)null, 500);

            // GetBonusPoint is async void, so the constructor continues without waiting for the
            // point total to arrive.
            GetBonusPoint();

            // Both flags must be set before GenerateSupportItemInfo and CreateAvatarView, since
            // those two methods read them to decide which rows and views to create.
            var data = Config.ConfigParam.GetMemberCardAndBonusPointConfig();
            UseMemberCard = data.UseMemberCard;
            UseBonusPoint = data.UseBonusPoint;

            IsDriverJoinApp = Config.ConfigParam.GetBoolean("DRIVER_JOIN_APP", false);

            GenerateSupportItemInfo();

            CreateAvatarView();
        }

        /// <summary>
        /// The avatar and name are filled in only when bonus points are disabled. Otherwise the
        /// avatar stays hidden and no image is retrieved.
        /// </summary>
        private void CreateAvatarView()
        {
            AvatarVM.IsVisible = !UseBonusPoint;
            if (UseBonusPoint)
            {
                return;
            }
            // Decodes the stored base64 profile image. The callback assigns the result to
            // AvatarVM.Source, and the user-menu icon resource is passed alongside.
            Core.Dependency.RetrieveImageService.RetrieveImageFromBase64(Storage.SessionStore.User.ProfileImageBase64, imageSource =>
            {
                AvatarVM.Source = imageSource;
            }, Core.Resources.Images.IcUserMenu);
            var info = Storage.SessionStore.User;
            // The avatar model is a display name built from the session user's name, phone and
            // gender.
            AvatarVM.Model = Utilities.UiUtils.GetFullName(info.Name, info.Phone, info.Gender);
        }

        private async void GetBonusPoint()
        {
            // When offline, the no-network state is shown, and execution then continues on to
            // build and send the request.
            if (!IsNetConnected())
            {
                new WaitViewViewModel().SetNotNetwork();
            }
            // Points are requested for the session user, identified by phone number.
            var param = new Connect.Http.BonusPointsRequest()
            {
                Username = Storage.SessionStore.User.Phone
            };
            await new Connect.Http.BonusPointsController().OnSubscribe(param)
                .OnError((i, response) =>
                 {

                 })
                .OnComplete(response =>
                {
                    // A null response leaves BonusPoints at its previous value.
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

        /// <summary>
        /// 积分详情
        /// </summary>
        private async void BonusPointDetail()
        {
            // When member cards are disabled, this command, TapMemberCard and OnExchangePoint all
            // return without doing anything.
            if (!UseMemberCard)
            {
                return;
            }
            // The detail page is opened only from inside the GetMemberCard callback, so the page
            // opens after the card lookup calls back.
            Components.MemberCard.MemberCardUtils.GetMemberCard(_ =>
            {
                PageMap.Next(new BonusPointDetailPage());
            },
            true, null);
        }

        private async void TapMemberCard()
        {
            if (!UseMemberCard)
            {
                return;
            }

            Components.MemberCard.MemberCardUtils.GetMemberCard(PageMap.ShowMemberCardPage, true, null);
        }

        private async void OnExchangePoint()
        {
            if (!UseMemberCard)
            {
                return;
            }

            Components.MemberCard.MemberCardUtils.GetMemberCard(_ =>
            {
                // The exchange page receives a callback that writes the new point total back into
                // BonusPoints, so the page updates without another fetch.
                PageMap.Next(new PointToMoneyPage(value =>
                {
                    BonusPoints = value;
                }));
            }, true, null);
        }

        private void GenerateSupportItemInfo()
        {
            // Five rows with Index 1 to 5 are always created. For example, if UseMemberCard is
            // true and UseBonusPoint is false, a card row with Index 0 goes in front, giving six
            // rows.
            _accountItemList = new ObservableCollection<AccountItemInfo>
            {
                new AccountItemInfo
                {
                    // The language row's flag and native name are read once from the active
                    // language when this list is built.
                    TitleName = Core.Resources.Strings.UserDashboard,
                    IconName = "\uF007",
                    Action = () => { PageMap.NavigationNextPage.ShowAccountDetailPage(); },
                    Index = 1
                },


                new AccountItemInfo
                {
                    TitleName = Core.Resources.Strings.HomeFeedbackTitle, IconName = "\uF086",
                    Action = () => { PageMap.Next(new Support.FeedBackPage()); },
                    Index = 2
                },
                new AccountItemInfo
                {
                    TitleName = Core.Resources.Strings.HomeAboutTitle, IconName = "\uF05A",
                    Action = () => { PageMap.Next(new Support.AboutPage()); },
                    Index = 3
                },
                new AccountItemInfo
                {
                    TitleName = Core.Resources.Strings.HomeHelpTitle, IconName = "\uF059",
                    Action = () => { PageMap.Next(new Support.SupportPage()); },
                    Index = 4
                },
                new AccountItemInfo
                {
                    TitleName = Core.Resources.Strings.HomeLanguageTitle, IconName = "\uF57E",
                    ImageSource = Languages.LanguageManager.Active.Flag,
                    RightText = Languages.LanguageManager.Active.Native,
                    Action = () => { Languages.LanguageListPopup.Show();},
                    Index = 5
                }
            };
            if (UseMemberCard && !UseBonusPoint)
            {
                // The card row calls TapMemberCard, which checks UseMemberCard again before
                // opening the card page.
                _accountItemList.Insert(0, new AccountItemInfo
                {
                    TitleName = Core.Resources.Strings.HomeCardTitle, IconName = "\uF2C2",
                    Action = () => { TapMemberCard(); },
                    Index = 0
                });
            }
        }

        private async void ListViewTapItem(object obj)
        {
            // Only Syncfusion ItemTappedEventArgs are handled, and any other parameter is ignored.
            if (obj is Syncfusion.ListView.XForms.ItemTappedEventArgs arg)
            {
                // Only record rows that carry data are acted on; other item types are skipped.
                if (arg.ItemType == Syncfusion.ListView.XForms.ItemType.Record &&
                    arg.ItemData != null)
                {
                    // Any exception thrown by the row's Action is caught and discarded, so it does
                    // not leave the tap handler.
                    try
                    {
                        ((AccountItemInfo)arg.ItemData).Action();
                    }
                    catch (Exception)
                    {

                    }
                }
            }
        }
    }
}
