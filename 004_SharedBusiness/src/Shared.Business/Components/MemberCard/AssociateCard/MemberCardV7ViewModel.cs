/*
 * Turns a MemberCardV7Model into display values: Update keeps the source model, copies serial and
 * owner name, picks a label and amount by paid method, and formats the amount and expiry date. It
 * changes this instance and returns it, so calls can be chained.
 */
using Shared.Connect.Controller.Card;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Utilities;

namespace Shared.Business.Components.MemberCard.AssociateCard
{
    public class MemberCardV7ViewModel
    {
        public string Serial { get; set; }

        public string CardOwnerName { get; set; }

        public string ExpireDate { get; set; }

        public int CurrentMoneyByType { get; set; }

        public CardPaidMethod PaidMethod { get; set; }

        public string CurrentMoneyTypeText { get; set; }

        public string PaidMethodText { get; set; }

        public string StrMoney { get; set; }

        public MemberCardV7Model Model { get; set; }

        /// <summary>
        /// A null model throws, since it is dereferenced throughout; calling Update again
        /// overwrites every derived property.
        /// </summary>
        public MemberCardV7ViewModel Update(MemberCardV7Model model)
        {
            Model = model;

            CurrentMoneyByType = model.CurrentMoney;
            PaidMethod = model.PaidMethod;
            // For a paid method other than Prepaid or Postpaid, PaidMethodText keeps its previous
            // value, null on a fresh instance.
            PaidMethodText = PaidMethod switch
                             {
                                 CardPaidMethod.Prepaid => Strings.PrepaidCard,
                                 CardPaidMethod.Postpaid => Strings.PostpaidCard,
                                 _ => PaidMethodText
                             };

            CurrentMoneyTypeText = PaidMethod switch
                                   {
                                       CardPaidMethod.Prepaid => Strings.MoneyNumber,
                                       CardPaidMethod.Postpaid => Strings.PostpaidCardMaxMoneyTitle,
                                       _ => Strings.MoneyNumber
                                   };

            // Postpaid cards show their limit, not a balance: with LimitMoney 500000 and
            // CurrentMoney 0, CurrentMoneyByType becomes 500000.
            CurrentMoneyByType = PaidMethod switch
                                 {
                                     CardPaidMethod.Prepaid => model.CurrentMoney,
                                     CardPaidMethod.Postpaid => model.LimitMoney,
                                     _ => model.CurrentMoney,
                                 };
            StrMoney = CurrentMoneyByType.FormatVndMoney();
            Serial = model.Serial;
            CardOwnerName = model.CardOwnerName;
            var start = model.ExpireDate.Second2DateTime();
            // Only the date part is kept; "/" becomes the current culture's date separator.
            ExpireDate = start.Date.ToString("dd/MM/yyyy");

            return this;
        }
    }
}
