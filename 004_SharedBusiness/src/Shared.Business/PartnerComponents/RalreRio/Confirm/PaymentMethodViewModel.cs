/*
 * Drives the payment-method row on a booking confirmation screen. The row's LabelViewModel starts
 * from the user's saved option. Its handler fetches the available methods, adds cash if it is
 * missing, and shows a radio-list popup. A pick goes through UpdatePaymentMethod, with an extra
 * check when booking for another user. CheckPaymentMethod re-validates the choice before the
 * booking continues, and offers a dialog that clears it when it is unusable. UpdateBeforeViewCar
 * copies the choice into the active order and saves it as the user's option, while PaidTypeMap
 * supplies each method's icon.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Components.MemberCard;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Controller;
using Shared.Connect.Controller.Card;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Controller.Wallet;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Business.Components.Home.Main;
using Shared.Business.Languages;
using Syncfusion.DataSource.Extensions;

namespace Shared.Business.PartnerComponents.RalreRio.Confirm
{
    /// <summary>
    /// The selection lives in three places that the methods below keep in step: View.Model is the
    /// choice shown, ActiveBooked.OrderTrip is the order being built, and
    /// SessionStore.User.UserOption is the saved default.
    /// </summary>
    public class PaymentMethodViewModel : BindableBase
    {
        private readonly ConfirmFragmentG7V3ViewModel _v3ViewModel;
        /// <summary>
        /// Read through on every access, so it always follows whatever store SessionStore holds at
        /// that moment.
        /// </summary>
        private ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;
        
        private LabelViewModel<string, PaymentTypesItem> _view;

        public LabelViewModel<string, PaymentTypesItem> View
        {
            get => _view;
            private set => SetProperty(ref _view, value);
        }
        
        public PaymentMethodViewModel(ConfirmFragmentG7V3ViewModel v3ViewModel)
        {
            _v3ViewModel = v3ViewModel;
            View = CreatePaymentMethodButton();
        }
        
        /// <summary>
        /// With no saved option (a null UserOption or a PaymentType of 0 or less), the label shows
        /// the generic prompt and has no Model, which later checks treat as nothing chosen.
        /// Otherwise the saved type and name become the Model and are written into the order at
        /// once, creating the OrderTrip first if it is null.
        /// </summary>
        private LabelViewModel<string, PaymentTypesItem> CreatePaymentMethodButton()
        {
            if (SessionStore.User.UserOption == null || SessionStore.User.UserOption.PaymentType <= 0)
            {
                return new LabelViewModel<string, PaymentTypesItem>(GetOrderDataSyncV2, 500)
                {
                    Text = Strings.PaymentMethod
                };
            }

            var currentChoose = new PaymentTypesItem()
            {
                PaymentType = (PaymentAppId) SessionStore.User.UserOption.PaymentType,
                PaymentName = SessionStore.User.UserOption.PaymentName
            };

            ActiveBooked.OrderTrip ??= new OrderTrip();
            ActiveBooked.OrderTrip.PaymentMethod = (int) currentChoose.PaymentType;
            ActiveBooked.OrderTrip.PaymentMethodName = currentChoose.PaymentName;

            return new LabelViewModel<string, PaymentTypesItem>(GetOrderDataSyncV2, 500)
            {
                Model = currentChoose,
                Text = currentChoose.GetLangPaymentName()
            };
        }
        
        /// <summary>
        /// When the fetch returns an error, the popup still opens, but with cash as its only entry.
        /// </summary>
        private async void GetOrderDataSyncV2()
        {
            var result = await BookingUtils.GetPaymentMethod();
            if (result.IsError())
            {
                GetOrderDataSyncComplete();
                return;
            }
            GetOrderDataSyncComplete(result.Data.PaymentTypes);
        }

        private void GetOrderDataSyncComplete(List<PaymentTypesItem> paymentTypes = null)
        {
            if (paymentTypes == null)
            {
                paymentTypes = new List<PaymentTypesItem>();
            }
            // Cash is always offered and put first, so a server list of [Wallet, Member] becomes
            // [Cash, Wallet, Member], while a list that already has cash keeps its order.
            if ((paymentTypes?.FirstOrDefault(item => item.PaymentType == PaymentAppId.Cash)) == null)
            {
                paymentTypes.Insert(0, new PaymentTypesItem
                {
                    PaymentType = PaymentAppId.Cash,
                    PaymentName = Strings.CashPaymentMethod
                });
            }

            // Icon is null for a type missing from PaidTypeMap. Checked marks the item that
            // matches the current View.Model, and no item is checked when there is no Model.
            var data = paymentTypes.Select(v2 => new PaymentMethodItem<PaymentTypesItem>
            {
                Model = v2,
                Key = (int) v2.PaymentType,
                Name = v2.PaymentName.GetLang(),
                Icon = PaymentUtils.PaidTypeMap.TryGet(v2.PaymentType)?.IconName,
                Checked = View.Model != null && v2.PaymentType == View.Model.PaymentType
            }).ToObservableCollection();

            PaymentMethodPopup.Show(new RadioListParams<PaymentTypesItem>()
            {
                Title = Strings.PaymentMethod,
                DataSource = data,
                ItemClick = (item) =>
                {
                    // Picking the method that is already chosen changes nothing.
                    if (View.Model != null && View.Model.PaymentType.Equals(item.Model.PaymentType))
                    {
                        return;
                    }
                    if (ActiveBooked.OtherUser != null)
                    {
                        UpdatePaymentByOtherUser(item);
                        return;
                    }
                    UpdatePaymentMethod(item);
                }
            });
        }

        /// <summary>
        /// For booking on behalf of another user, cash clears IsPayWithCard and is applied. Member
        /// is applied only after the server confirms that booking for others is enabled. Any other
        /// type is refused with a dialog, and the current selection stays as it was.
        /// </summary>
        private async void UpdatePaymentByOtherUser(PaymentMethodItem<PaymentTypesItem> item)
        {
            if (item.Model.PaymentType == PaymentAppId.Cash)
            {
                ActiveBooked.OtherUser.IsPayWithCard = false;
                UpdatePaymentMethod(item);
                return;
            }
            if (item.Model.PaymentType.Equals(PaymentAppId.Member))
            {
                await new GetUserBookForOtherConfigController()
                    .IsWaiting()
                    .OnSubscribe(new GetUserBookForOtherRequest
                    {
                        Phonenumber = SessionStore.User.Phone
                    })
                    .OnError((code, response) =>
                    {
                        // On a request error only a toast is shown, and the selection is left
                        // unchanged.
                        Toast.Show(Strings.GetBookForOtherError, ToastDuration.SlightlyLong);
                    })
                    .OnComplete(async (response) =>
                    {
                        if (!response.IsBookForOtherEnable)
                        {
                            await UnitDialog.Get()
                                .SetMessage(Strings.CardDoesNotAllowBookForOther)
                                .SetCloseWhenBackgroundIsClicked(false)
                                .Show();
                            return;
                        }
                        ActiveBooked.OtherUser.IsPayWithCard = true;
                        UpdatePaymentMethod(item);
                    });
                return;
            }
            await UnitDialog.Get()
                .SetMessage(Strings.BookForOtherNotSupport)
                .SetCloseWhenBackgroundIsClicked(false)
                .Show();
        }

        /// <summary>
        /// IsSelected records that this method was picked in the popup, which lets
        /// CheckPaymentMethod skip re-fetching the server list. The price and code check runs after
        /// the method is stored in ActiveBooked, and only when IsValidPromotion holds.
        /// </summary>
        private void UpdatePaymentMethod(PaymentMethodItem<PaymentTypesItem> item)
        {
            View.Text = item.Name;
            View.IsSelected = true;
            View.Model = item.Model;
            ActiveBooked.SetPaymentMethod(item.Model);
            if (ActiveBooked.IsValidPromotion())
            {
                _v3ViewModel.CheckPriceAndSaleOffCode();
            }
        }

        /// <summary>
        /// Calls action(true) at once when no method is chosen or when cash is chosen. A method
        /// picked in the popup goes straight to card validation. A method restored from the saved
        /// option is first looked up in the server's current list, and an error or a missing entry
        /// shows the change dialog instead.
        /// </summary>
        public async void CheckPaymentMethod(Action<bool> action)
        {
            if (View?.Model == null)
            {
                action?.Invoke(true);
                return;
            }

            if (View.Model.PaymentType.Equals(PaymentAppId.Cash))
            {
                action?.Invoke(true);
                return;
            }

            if (View.IsSelected)
            {
                ValidateUserCard(action);
                return;
            }
            
            var result = await BookingUtils.GetPaymentMethod();
            if (result.IsError())
            {
                ShowChangePaymentMethodDialog(Strings.UnavailablePaymentMethod, action);
                return;
            }

            if (result.Data.PaymentTypes.Any(item => item.PaymentType == View.Model.PaymentType))
            {
                ValidateUserCard(action);
                return;
            }
            
            ShowChangePaymentMethodDialog(Strings.UnavailablePaymentMethod, action);
        }

        private async void ValidateUserCard(Action<bool> action)
        {
            // Only Member and Wallet need a card lookup, and every other type passes. A null
            // response or any status other than CanUse shows the change dialog, using the status
            // text from MapCardPaymentStatus when one exists or the generic text otherwise,
            // followed by the cash hint.
            if (View?.Model != null && (View.Model.PaymentType.Equals(PaymentAppId.Member) || View.Model.PaymentType.Equals(PaymentAppId.Wallet)))
            {
                var cardResponse = await BookingUtils.GetMemberCard(false);
                var textDisplay = Strings.MemberCardNotSuitable;
                if (cardResponse == null)
                {
                    ShowChangePaymentMethodDialog(textDisplay + Strings.ChangeToCashPaymentHint, action);
                    return;
                }

                if (cardResponse.Status == CardPaymentStatus.CanUse)
                {
                    action?.Invoke(true);
                    return;
                }
                
                textDisplay = MemberCardUtils.MapCardPaymentStatus.TryGet(cardResponse.Status) ?? Strings.MemberCardNotSuitable;
                ShowChangePaymentMethodDialog(textDisplay + Strings.ChangeToCashPaymentHint, action);
            }
            else
            {
                action?.Invoke(true);
            }
        }

        /// <summary>
        /// Accepting resets the label to the prompt, clears the Model and the order's method and
        /// name, and then calls action(true), so the flow goes on with no method set. Closing the
        /// dialog does not call action.
        /// </summary>
        private void ShowChangePaymentMethodDialog(string textDisplay, Action<bool> action)
        {
            PairDialog.Get()
                .SetMessage(textDisplay)
                .SetAcceptAction(popup =>
                {
                    View.Text = Strings.PaymentMethod;
                    View.Model = null;
                    if (ActiveBooked.OrderTrip != null)
                    {
                        ActiveBooked.OrderTrip.PaymentMethod = 0;
                        ActiveBooked.OrderTrip.PaymentMethodName = string.Empty;
                    }
                    action?.Invoke(true);
                })
                .SetAcceptLabel(Strings.BtnNext)
                .SetAcceptStyle(Styles.StDialogActiveButtonIos)
                .SetCancelLabel(Strings.BtnClose)
                .ShowAsync();
        }

        /// <summary>
        /// Returns false when nothing is chosen, and also drops any saved option so that the next
        /// CreatePaymentMethodButton starts from the prompt. Otherwise it writes the choice into
        /// the order with the Normal group type and returns true. The user is saved only when the
        /// choice differs from the stored option: a saved 2 with a chosen 2 skips the write, while
        /// a saved 2 with a chosen 3 replaces it.
        /// </summary>
        public bool UpdateBeforeViewCar()
        {
            if (View.Model == null)
            {
                if (SessionStore.User.UserOption != null && SessionStore.User.UserOption.PaymentType > 0)
                {
                    SessionStore.User.UserOption = null;
                    UserDao.Update(SessionStore.User);
                }
                return false;
            }
            ActiveBooked.OrderTrip ??= new OrderTrip();
            ActiveBooked.OrderTrip.PaymentMethod = (int) View.Model.PaymentType;
            ActiveBooked.OrderTrip.PaymentMethodName = View.Model.PaymentName;
            ActiveBooked.OrderTrip.PaymentGroupType = PaymentGroupTypeEnum.Normal;
            
            var userOption = SessionStore.User.UserOption;
            if ((userOption == null && (int) View.Model.PaymentType > 0) || 
                (userOption != null && (int) View.Model.PaymentType != userOption.PaymentType))
            {
                SessionStore.User.UserOption = new UserOption
                {
                    PaymentType = (int)View.Model.PaymentType,
                    PaymentName = View.Model.PaymentName
                };
                UserDao.Update(SessionStore.User);
            }
            return true;
        }
        
        /// <summary>
        /// Sets only the Model and the label text. IsSelected and the order stay untouched until
        /// UpdateBeforeViewCar copies the choice into the order.
        /// </summary>
        public void UpdateView(PaymentTypesItem model)
        {
            View.Model = model;
            View.Text = model.GetLangPaymentName();
        }
    }
    
    public static class PaymentUtils
    {
        /// <summary>
        /// Maps each payment type to its icon, with the bool telling whether IconName is an Images
        /// resource (true) or a glyph string (false). Types that are not listed get no icon in the
        /// popup.
        /// </summary>
        public static readonly Dictionary<PaymentAppId, PaymentMethodModel> PaidTypeMap = new Dictionary<PaymentAppId, PaymentMethodModel>
            {
                {PaymentAppId.Cash, new PaymentMethodModel(PaymentAppId.Cash, "\uF53D", false)},
                {PaymentAppId.Zalopay, new PaymentMethodModel(PaymentAppId.Zalopay, Images.IcVnPay, true)},
                {PaymentAppId.VietQrZalo, new PaymentMethodModel(PaymentAppId.VietQrZalo, Images.IcVnPay, true)},
                {PaymentAppId.Wallet, new PaymentMethodModel(PaymentAppId.Wallet, "\uF38A", false)},
                {PaymentAppId.MomoWallet, new PaymentMethodModel(PaymentAppId.MomoWallet, Images.IcMoMoLogo, true)},
                {PaymentAppId.Momo, new PaymentMethodModel(PaymentAppId.Momo, Images.IcMoMoLogo, true)},
                {PaymentAppId.VTPay, new PaymentMethodModel(PaymentAppId.VTPay, "\uF38A", false)},
                {PaymentAppId.Member, new PaymentMethodModel(PaymentAppId.Member, "\uF38A", false)},
                {PaymentAppId.VNPay, new PaymentMethodModel(PaymentAppId.VNPay, Images.IcVnPay, true)},
                {PaymentAppId.VnpGW, new PaymentMethodModel(PaymentAppId.VnpGW, Images.IcVnPay, true)},
                {PaymentAppId.VnpAppDocker, new PaymentMethodModel(PaymentAppId.VnpAppDocker, Images.IcVnPay, true)},
                {PaymentAppId.Foody, new PaymentMethodModel(PaymentAppId.Foody, "\uF53D", false)},
                {PaymentAppId.Paymufin, new PaymentMethodModel(PaymentAppId.Paymufin, "\uF38A", false)}
            };
    }

    public class PaymentMethodModel
    {
        public PaymentAppId PaymentAppId { get; set; }
        public string IconName { get; set; }
        public bool IsImage { get; set; }
        
        public PaymentMethodModel(PaymentAppId paymentAppId, string iconName, bool isImage)
        {
            PaymentAppId = paymentAppId;
            IconName = iconName;
            IsImage = isImage;
        }
    }
}
