/*
 * Holds the state and logic for the promotion screen. When the view is created or refreshed, it
 * fetches the promotion codes available for the current booking and turns each one into an item
 * view model. The user can type a code and confirm it, clear it, tap an item to open its detail
 * page, or select an item directly. Every outcome is reported as a PromotionCallbackParam through
 * the accept or cancel callback held in _params. UpdateParams must therefore run before any
 * command or selection fires.
 */
using Shared.Business.Components.Promotion;
using Shared.Business.Storage;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Controller;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using System.Linq;
using System.Threading.Tasks;
using Shared.Core.Extender;
using Shared.Business.Utilities;
using Shared.Core.Resources;
using Shared.Core.Constant;
using Shared.Business.Components.Home.Main;

namespace Shared.Business.Components.Home.Confirm
{
    public class PromotionPageViewModel : WaitListViewViewModel<PromotionItemViewModel>
    {
        public DelegateCommand CancelCommand { get; set; }

        public DelegateCommand ConfirmCommand { get; set; }

        private bool _isPromotionEntryShow;

        public bool IsPromotionEntryShow
        {
            get => _isPromotionEntryShow;
            set => SetProperty(ref _isPromotionEntryShow, value);
        }

        private string _promotionCode;

        public string PromotionCode
        {
            get => _promotionCode;
            set => SetProperty(ref _promotionCode, value);
        }

        private string _promotionMessage;

        public string PromotionMessage
        {
            get => _promotionMessage;
            set => SetProperty(ref _promotionMessage, value);
        }

        private bool _showMessage;

        public bool ShowMessage
        {
            get => _showMessage;
            set => SetProperty(ref _showMessage, value);
        }

        /// <summary>
        /// This is set only by UpdateParams, and OnAcceptCallback and OnCancelCallback read it
        /// without a null check.
        /// </summary>
        private PromotionPageParam _params;
        public PromotionPageViewModel()
        {
            CancelCommand = new DelegateCommand(Cancel, 500L);
            ConfirmCommand = new DelegateCommand(Confirm, 500L);
        }

        /// <summary>
        /// PromotionCode is overwritten only when CurrentCode has visible text, so a blank
        /// CurrentCode leaves any existing code in place. The entry box shows by default, because
        /// IsFromConfirmBooking starts as true.
        /// </summary>
        public void UpdateParams(PromotionPageParam param)
        {
            _params = param;

            if (!string.IsNullOrWhiteSpace(_params.CurrentCode))
            {
                PromotionCode = _params.CurrentCode;
            }

            IsPromotionEntryShow = _params.IsFromConfirmBooking;
        }

        /// <summary>
        /// The base setup runs first, then the list loads. Because the method is async void,
        /// callers do not wait for the request to finish.
        /// </summary>
        public override async void OnCreateView()
        {
            base.OnCreateView();
            await GetListPromotionCodes();
        }

        protected override async Task RefreshRequest()
        {
            await GetListPromotionCodes();
        }

        /// <summary>
        /// Clears the typed code and reports a Cancel carrying the remove-promotion message but no
        /// code.
        /// </summary>
        private void Cancel()
        {
            PromotionCode = "";
            OnCancelCallback(new PromotionCallbackParam
            {
                Type = PromotionActionType.Cancel,
                AlertMsg = Strings.RemovePromotion
            });
        }

        /// <summary>
        /// The check uses IsNullOrEmpty rather than IsNullOrWhiteSpace, so a code made only of
        /// spaces still reaches the accept callback.
        /// </summary>
        private void Confirm()
        {
            if( string.IsNullOrEmpty(PromotionCode))
            {
                Shared.Core.Dialog.Toast.Show(Strings.DiscountRequireCode, ToastDuration.SHORT);
                return;
            }
            OnAcceptCallback(new PromotionCallbackParam()
            {
                Type = PromotionActionType.Accept,
                AlertMsg = Strings.CheckingPromotion,
                Code = PromotionCode,
            });
        }

        /// <summary>
        /// Opens the detail page for the tapped item, and both of its handlers pop back to this
        /// page. Cancel pops first and then stores the item's code. Confirm stores the code first
        /// and then pops, and also passes the item's type, amounts and model.
        /// </summary>
        public override void ItemTappedExecute(PromotionItemViewModel t)
        {
             PageMap.Next(new PromotionDetail(new PromotionDetailParam(t)
             {
                 Cancel = () =>
                 {
                     PageMap.Back();
                     PromotionCode = t.Code;
                     OnCancelCallback(new PromotionCallbackParam
                     {
                         Type = PromotionActionType.Cancel,
                         AlertMsg = Strings.CheckingPromotion
                     });
                 },
                 Confirm = () =>
                 {
                     PromotionCode = t.Code;
                     PageMap.Back();
                     OnAcceptCallback(new PromotionCallbackParam()
                     {
                         Type = PromotionActionType.Accept,
                         AlertMsg = Strings.CheckingPromotion, Code = t.Code,
                         PromoteFormat = t.PromoteType,
                         PercentSale = t.Money,
                         MoneySale = t.Money,
                         PromotionCodeV5 = t.Model
                     });
                 },
             }));
        }

        /// <summary>
        /// The request is built from the active booking. A missing company, route or second
        /// destination becomes 0, and a missing vehicle type falls back to
        /// BookingUtils.GetAllVehicleType. SrcAddress and DstAddress are read without null guards,
        /// so the booking needs both.
        /// </summary>
        private async Task GetListPromotionCodes()
        {
            if (!IsNetConnected())
            {
                SetNotNetwork();
            }

            var activeBooked = SessionStore.ActiveBooked;
            var request = new GetSaleOffCodeV5Request
            {
                CompanyId = activeBooked.Company?.CompanyKey ?? 0,
                PhoneNumber = SessionStore.User.Phone,
                Password = SessionStore.User.Password,
                CarTypeId = activeBooked.VehicleType?.VehicleId ?? BookingUtils.GetAllVehicleType(activeBooked),
                RouterId = activeBooked.Route?.RouteId ?? 0,
                CoordinateLat = activeBooked.SrcAddress.Lat,
                CoordinateLong = activeBooked.SrcAddress.Lng,
                ToCoordinateLat = activeBooked.DstAddress.Lat,
                ToCoordinateLong = activeBooked.DstAddress.Lng,
                ToLat2 = activeBooked.DstAddress2?.Lat ?? 0,
                ToLng2 = activeBooked.DstAddress2?.Lng ?? 0,
                Distance = activeBooked.DistanceAb,
                PaymentMethod = (PaymentAppId)(activeBooked.OrderTrip?.PaymentMethod ?? 0)
            };
            // On error, the page shows the empty-promotion message as an error. RefreshComplete is
            // registered as the finish handler. An empty result is shown as "no result" rather
            // than as an empty list.
            await new GetSaleOffCodeV5Controller()
                .OnSubscribe(request)
                .OnError((i, response) =>
                {
                    SetError(Strings.SalesPromotionEmpty);
                })
                .OnFinish(RefreshComplete)
                .OnComplete((response) =>
                {
                    if (response.PromotionList.Empty())
                    {
                        SetNoResult(Strings.SalesPromotionEmpty);
                        return;
                    }

                    SetDataSuccess(response.PromotionList.Select(ConvertToVm));
                });
        }

        /// <summary>
        /// Chooses BrandName from the item's brand list. With no brands, it uses the session
        /// company with the lowest CompanyKey; for example, among keys 5 and 2 it picks 2, and it
        /// falls back to "all brands" when there are no companies or the name is empty. With one
        /// brand, it uses that brand and nulls the list. With more than one, it leaves the name
        /// empty and keeps the list.
        /// </summary>
        private PromotionItemViewModel ConvertToVm(PromotionCodeV5 model)
        {
            var item = new PromotionItemViewModel(model, SelectPromotion);
            if (item.BrandList.Empty())
            {
                var companies = SessionStore.Current.Companies;
                var company = companies?.OrderBy(company1 => company1.CompanyKey).FirstOrDefault();
                item.BrandName = string.IsNullOrEmpty(company?.Name) ? Strings.AllBrand : company.Name;
            }
            else if (item.BrandList.Count == 1)
            {
                item.BrandName = item.BrandList[0];
                item.BrandList = null;
            }
            else if (item.BrandList.Count > 1)
            {
                item.BrandName = string.Empty;
            }

            return item;
        }

        /// <summary>
        /// A gratitude promotion needs enough account information. If the check fails, a dialog
        /// asks the user to add it, and the selection completes only after AddAccountInfoPage calls
        /// back. If the dialog is not accepted, no callback is reported.
        /// </summary>
        private void SelectPromotion(PromotionItemViewModel value)
        {
            if (value.Model.IsGratitudePromotion && !UiUtils.IsAccountInfoSufficient(SessionStore.User))
            {
                PairDialog.Get()
                    .SetMessage(Strings.MoreInfomationRequiredToUseThisPromotion)
                    .SetAcceptAction(popup =>
                    {
                        PageMap.Next(new AddAccountInfoPage(() => { SelectPromotionSucceed(value); }));
                    })
                    .ShowAsync();
                return;
            }

            SelectPromotionSucceed(value);
        }

        /// <summary>
        /// An item with an empty code is reported as a Cancel, and any other item as an Accept.
        /// Both carry the same full set of item details.
        /// </summary>
        private void SelectPromotionSucceed(PromotionItemViewModel value)
        {
            PromotionCode = value.Code;
            if (string.IsNullOrEmpty(value.Code))
            {
                OnCancelCallback(new PromotionCallbackParam
                {
                    Type = PromotionActionType.Cancel,
                    AlertMsg = Strings.CheckingPromotion,
                    Code = value.Code,
                    MoneySale = value.Money,
                    PercentSale = value.Money,
                    PromoteFormat = value.PromoteType,
                    PromotionCodeV5 = value.Model
                });
                return;
            }

            OnAcceptCallback(new PromotionCallbackParam
            {
                Type = PromotionActionType.Accept,
                AlertMsg = Strings.CheckingPromotion,
                Code = value.Code,
                MoneySale = value.Money,
                PercentSale = value.Money,
                PromoteFormat = value.PromoteType,
                PromotionCodeV5 = value.Model
            });
        }

        /// <summary>
        /// Only the callback is null-checked here, so a missing callback is silently ignored, but
        /// _params itself must already be set.
        /// </summary>
        private void OnAcceptCallback(PromotionCallbackParam param)
        {
            _params.AcceptCallback?.Invoke(param);
        }

        private void OnCancelCallback(PromotionCallbackParam param)
        {
            _params.CancelCallback?.Invoke(param);
        }
    }
    /// <summary>
    /// This is the input for UpdateParams: the code to prefill, whether the entry box shows, and
    /// where results are sent.
    /// </summary>
    public class PromotionPageParam
    {
        public string CurrentCode { get; set; }

        public bool IsFromConfirmBooking { get; set; } = true;

        public System.Action<PromotionCallbackParam> AcceptCallback { get; set; }

        public System.Action<PromotionCallbackParam> CancelCallback { get; set; }
    }

    /// <summary>
    /// This is the payload passed to the accept and cancel callbacks. The typed-code paths fill
    /// only Type, AlertMsg and, when accepting, Code. Selecting from the list also fills the
    /// amounts, the promotion type and the source model.
    /// </summary>
    public class PromotionCallbackParam
    {
        public string Code { get; set; }

        public PromotionActionType Type { get; set; }

        public int MoneySale { get; set; }

        public int PercentSale { get; set; }

        public PromoteType PromoteFormat { get; set; }

        public string AlertMsg { get; set; }

        public PromotionCodeV5 PromotionCodeV5 { get; set; }
    }
}
