/*
 * Sets a member card's colors, VIP and rank labels, and on-screen size, all as bindable properties
 * that notify the view through SetProperty. After the base load handling, LoadSucceed takes colors
 * and labels from the card's CardColor data when present, and otherwise picks a preset from the
 * member's rank. UpdateCardWidthHeight is separate and can be called on its own to size the card
 * for the current device.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Shared.Business.Components.MemberCard;
using Shared.Connect.Controller;
using Shared.Connect.Controller.Card;
using Shared.Core.Resources;
using Shared.Core.Utilities;

namespace Shared.Business.PartnerComponents.RalreRio.MemberCard
{
    public partial class MemberCardG7ViewModel : MemberCardViewModel
    {
        string _rankLabel;
        string _vipLabel;

        /// <summary>
        /// Reference card size in layout units; tablets use it directly, and on phones its ratio
        /// keeps the card's aspect ratio.
        /// </summary>
        const int ExpectedHeight = 210;
        const int ExpectedWidth = 330;

        int _cardHeight;
        int _cardWidth;


        public Color TextColor
        {
            get => _textColor;
            set => SetProperty(ref _textColor, value);
        }

        public Color CardColor
        {
            get => _cardColor;
            set => SetProperty(ref _cardColor, value);
        }

        public Color AccountBgColor
        {
            get => _accountBgColor;
            set => SetProperty(ref _accountBgColor, value);
        }

        public string VipLabel
        {
            get => _vipLabel;
            set => SetProperty(ref _vipLabel, value);
        }

        public string RankLabel
        {
            get => _rankLabel;
            set => SetProperty(ref _rankLabel, value);
        }

        public int CardHeight
        {
            get => _cardHeight;
            set => SetProperty(ref _cardHeight, value);
        }

        public int CardWidth
        {
            get => _cardWidth;
            set => SetProperty(ref _cardWidth, value);
        }


        public override void LoadSucceed(MemberCardParam param)
        {
            base.LoadSucceed(param);

            // Server-supplied colors and labels take precedence over the rank presets; each hex
            // string goes straight to Color.FromHex.
            if (param.AssociateCard.CardColor != null)
            {
                var cardColorModel = param.AssociateCard.CardColor;
                TextColor = Color.FromHex(cardColorModel.TextColor);
                AccountBgColor = Color.FromHex(cardColorModel.AccountBgColor);
                CardColor = Color.FromHex(cardColorModel.CardColor);
                VipLabel = cardColorModel.VipLabel;
                RankLabel = cardColorModel.RankLabel;
            }
            else
            {
                // The cast requires Model to be a MemberCardV4Model; any other type throws
                // InvalidCastException here.
                switch (((MemberCardV4Model)Model).MemberRankEnum)
                {
                    case MemberRankEnum.Silver:
                        TextColor = Color.White;
                        AccountBgColor = Color.FromHex("#495675");
                        CardColor = Color.FromHex("#1A2A51");
                        VipLabel = string.Empty;
                        RankLabel = Strings.RankSilver;
                        break;
                    case MemberRankEnum.Gold:
                        TextColor = Resources.Colors.TextColorDark;
                        AccountBgColor = Color.FromHex("#F8DBA2");
                        CardColor = Color.FromHex("#F8CA50");
                        VipLabel = "VIP";
                        RankLabel = Strings.RankGold;
                        break;
                    case MemberRankEnum.Diamond:
                        TextColor = Color.White;
                        AccountBgColor = Color.FromHex("#4e4c4d");
                        CardColor = Color.FromHex("#201E1E");
                        VipLabel = "VVIP";
                        RankLabel = Strings.RankPlatinum;
                        break;
                    // Any rank not matched above falls back to the default palette.
                    default:
                        SetDefaultRank();
                        break;
                }
            }
        }

        /// <summary>
        /// Uses the same colors as the Gold preset but leaves both labels empty.
        /// </summary>
        void SetDefaultRank()
        {
            TextColor = Resources.Colors.TextColorDark;
            AccountBgColor = Color.FromHex("#F8DBA2");
            CardColor = Color.FromHex("#F8CA50");
            VipLabel = string.Empty;
            RankLabel = string.Empty;
        }

        public void UpdateCardWidthHeight()
        {
            if (DeviceInfo.Idiom == DeviceIdiom.Tablet)
            {
                CardHeight = ExpectedHeight;
                CardWidth = ExpectedWidth;
            }
            else
            {
                // Phones fill the screen width minus padding, so the card follows the device
                // rather than the reference width.
                CardWidth = Utils.DeviceWidth - 20; // 20 padding
                // Multiplying before dividing keeps integer precision; for example, a DeviceWidth
                // of 375 gives a width of 355 and a height of 355 * 210 / 330 = 225, truncated.
                CardHeight = CardWidth * ExpectedHeight / ExpectedWidth;
            }
        }
    }
}
