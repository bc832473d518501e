/*
 * Settable status color of a payment history card entry.
 */
using Xamarin.Forms;

namespace Shared.Business.Components.MemberCard
{
    public partial class HistoryPaymentCardViewModel
    {
        public Color ColorStatus { get; set; }
    }
}
