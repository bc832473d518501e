/*
 * Declares the private text, card and account-background colour fields of the member card view
 * model.
 */
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.RalreRio.MemberCard
{
    public partial class MemberCardG7ViewModel
    {
        private Color _textColor;
        private Color _cardColor;
        private Color _accountBgColor;
    }
}
