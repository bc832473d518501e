/*
 * Adds fields to three partial view models: the avatar tint backing field and two status or type
 * colours.
 */
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.GalteTix.Book.ViewCar
{
    public partial class DriverInfoFragmentGalteTixViewModel
    {
        /// <summary>
        /// Backing field for LinkAvatarTinColor; the constructor sets it to Transparent.
        /// </summary>
        private Color _linkAvatarTinColor;
    }
}

namespace Shared.Business.PartnerComponents.GalteTix.Wallet
{
    public partial class GalteTixHistoryPaymentCardViewModel
    {
        public Color ColorStatus { get; set; }
    }
}

namespace Shared.Business.PartnerComponents.GalteTix.AboutMe
{
    public partial class MemberPointHistoryViewModel
    {
        public Color TypeColor { get; set; }
    }
}
