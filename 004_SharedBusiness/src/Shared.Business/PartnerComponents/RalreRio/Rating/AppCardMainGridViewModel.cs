/*
 * Fills the display state of a card payment confirmation screen from a TipPaymentPageParam.
 * UpdateParam copies the booking id, payment and trip times, masked serial and phone number,
 * paid-method label, postpaid limit text, total and receiver name into Property. The confirm
 * command goes back to the root page and then runs the callback stored by UpdateParam. If confirm
 * fires before UpdateParam, the callback is skipped.
 */
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.MemberCard.Payment;
using Shared.Connect.Controller.Card;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Business.Storage;
using System;

namespace Shared.Business.PartnerComponents.RalreRio.Rating
{
    public class AppCardMainGridViewModel : MainViewModel
    {
        public AppCardProperty Property { get; }

        public AppCardMainGridViewModel()
        {
            Property = new AppCardProperty
            {
                ConfirmButtonCommand = new DelegateCommand(PositiveButtonExecute, 500)
            };
        }

        void PositiveButtonExecute()
        {
            // Navigation happens before the callback, so the callback runs after the stack has
            // already been reset to the root.
            PageMap.GoToRoot();
            _param?.Callback?.Invoke();
        }

        private TipPaymentPageParam _param;

        public void UpdateParam(TipPaymentPageParam vnPayPageParam)
        {
            _param = vnPayPageParam;
            Title = Strings.PaymentInternalCard;

            Property.TripCode = _param.BookId;
            Property.PaymentTime = DateTime.Now;
            Property.TripTime = _param.CaughtTime.Second2DateTime();
            // The masking arguments are derived from the serial length. For a 16-character serial
            // they are 4 and 16 - 3 - 4 = 9.
            Property.SerialNumber = CompCardModel.Serial.CreateWaterMark(4, CompCardModel.Serial.Length - 3 - 4);
            Property.ExpireDate = CompCardModel.ExpireDate.ConvertLongToDatetime();

            // When IsCardTypeShow is false, the label is blanked rather than left at an earlier
            // value.
            if (vnPayPageParam.CardPaymentModel.IsCardTypeShow)
            {
                Property.PaidMethodType = CompCardModel.PaidMethod == CardPaidMethod.Postpaid ? Strings.PostpaidCard : Strings.PrepaidCard;
            }
            else
                Property.PaidMethodType = string.Empty;

            // A LimitMoney of zero or less selects the unlimited text. The label is shown only for
            // postpaid cards.
            Property.ExpireCardLayout = new LabelViewModel
            {
                IsVisible = CompCardModel.PaidMethod == CardPaidMethod.Postpaid,
                Text = CompCardModel.LimitMoney > 0 ? Strings.PostpaidCardMaxMoney.Formats(((double)CompCardModel.LimitMoney).FormatMoney()) : Strings.PostpaidCardUnLimit
            };

            // A blank partner name leaves CustomerName at whatever it held before.
            if (!string.IsNullOrWhiteSpace(CompCardModel.PartnerName))
            {
                Property.CustomerName = CompCardModel.PartnerName;
            }

            Property.PhoneNumber = CompCardModel.Mobile.CreateWaterMark(0, CompCardModel.Mobile.Length - 3);
            Property.TotalPayment = new LabelViewModel<double> { Text = _param.TotalMoney };
            Property.ReceiverName = SessionStore.User.Name;
        }

        /// <summary>
        /// This reads through _param without a null check, so it is only usable after UpdateParam
        /// has run.
        /// </summary>
        private CardPaymentModelV2 CompCardModel
        {
            get
            {
                return _param.CardPaymentModel;
            }
        }
    }
}
