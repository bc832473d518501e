/*
 * Plain data holder for a card's id, owner name, numeric expiry and driver QR code, with no
 * behaviour of its own.
 */
using Shared.Business.Components.MemberCard.Payment;

// ReSharper disable once CheckNamespace
namespace Shared.Business.Components.MemberCard.AssociateCard
{
    public class ConfirmAssociateCardParam
    {
        public int CardId { get; set; }
        public string CardOwnerName { get; set; }
        public long ExpireDate { get; set; }
        public DriverQrCodeModel DriverQrCode { get; set; }
    }
}
