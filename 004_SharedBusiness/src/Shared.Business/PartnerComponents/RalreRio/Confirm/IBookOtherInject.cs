/*
 * Lets another part read the current payment item and replace it with another one.
 */
using Shared.Connect.Controller.Wallet;

namespace Shared.Business.PartnerComponents.RalreRio.Confirm
{
    public interface IBookOtherInject
    {
        PaymentTypesItem GetCurrentPayment();

        void UpdatePaymentMethod(PaymentTypesItem paymentCard);
    }
}
