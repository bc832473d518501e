/*
 * Loads the promotion codes available for the active booking, shows them in a wait-list view and
 * lets the user pick one to apply. The request is built once in the constructor from the session
 * user and the active booking's addresses, and view creation, pull-to-refresh, Reload and Update
 * all reuse it through GetListPromotionCodes. Each result is turned into an item view model with a
 * brand label. Tapping an item opens a detail page whose confirm callback stores the promotion on
 * the active booking.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Shared.Business.Components.Promotion;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Connect.Controller;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;

namespace Shared.Business.Components.Promotion
{
    public class PromotionCodeTabViewModel : WaitListViewViewModel<PromotionItemViewModel>, IPromotionTab
    {
        /// <summary>
        /// Built once, so every reload sends the same phone, password and coordinates; a missing
        /// booking or address leaves that coordinate at its type's default.
        /// </summary>
        private readonly GetSaleOffCodeV5Request _request;

        public PromotionCodeTabViewModel()
        {
            var user = SessionStore.User;
            _request = new GetSaleOffCodeV5Request
            {
                PhoneNumber = user?.Phone,
                Password = user?.Password,
                CoordinateLat = SessionStore.ActiveBooked?.SrcAddress?.Lat ?? default,
                CoordinateLong = SessionStore.ActiveBooked?.SrcAddress?.Lng ?? default,
                ToCoordinateLat = SessionStore.ActiveBooked?.DstAddress?.Lat ?? default,
                ToCoordinateLong = SessionStore.ActiveBooked?.DstAddress?.Lng ?? default,
                SaleOffCodeRequest = SaleOffCodeRequestEnum.BoCheck
            };
        }

        public override async void OnCreateView()
        {
            base.OnCreateView();
            await GetListPromotionCodes();
        }

        protected override async Task RefreshRequest()
        {
            await GetListPromotionCodes();
        }

        public async void Reload()
        {
            await GetListPromotionCodes();
        }

        public async void Update()
        {
            await GetListPromotionCodes();
        }

        private async Task GetListPromotionCodes()
        {
            // Without a connection it shows the no-network state and returns before the controller
            // is called.
            if (!IsNetConnected())
            {
                SetNotNetwork();
                return;
            }

            // Errors and an empty PromotionList both show the same empty-promotion message; only a
            // non-empty list reaches SetDataSuccess.
            await new GetSaleOffCodeV5Controller().OnSubscribe(_request)
                .OnError((i, response) => { SetError(Strings.SalesPromotionEmpty); })
                .IsNoResult(response => response.Data.PromotionList.Empty())
                .OnNoResult(response => { SetNoResult(Strings.SalesPromotionEmpty); })
                .OnFinish(RefreshComplete)
                .OnComplete(response => { SetDataSuccess(response.PromotionList.Select(ConvertToVm)); });
        }

        /// <summary>
        /// Picks the brand label: with no brands, the name of the only company (or the all-brand
        /// text if there are several, none or the name is empty); with one brand, that brand, e.g.
        /// ["A"] gives BrandName "A"; with several, an empty name and the list kept.
        /// </summary>
        private PromotionItemViewModel ConvertToVm(PromotionCodeV5 model)
        {
            var viewModel = new PromotionItemViewModel(model, null);

            if (viewModel.BrandList.Empty())
            {
                if (SessionStore.Current.Companies?.Count == 1)
                {
                    var company = SessionStore.Current.Companies?.FirstOrDefault();
                    viewModel.BrandName = string.IsNullOrEmpty(company?.Name)
                        ? Strings.AllBrand
                        : company?.Name;
                }
                else
                {
                    viewModel.BrandName = Strings.AllBrand;
                }
            }
            else if (viewModel.BrandList.Count == 1)
            {
                viewModel.BrandName = viewModel.BrandList[0];
                // Clearing the list leaves the single brand shown only through BrandName.
                viewModel.BrandList = null;
            }
            else if (viewModel.BrandList.Count > 1)
            {
                viewModel.BrandName = string.Empty;
            }

            return viewModel;
        }

        public override void ItemTappedExecute(PromotionItemViewModel promotionItemViewModel)
        {
            base.ItemTappedExecute(promotionItemViewModel);

            void Cancel()
            {
                PageMap.Back();
            }

            // Closes the detail page, saves the chosen code, format, amount and model as the
            // booking's promotion, then opens the booking page.
            void Confirm()
            {
                PageMap.Back();
                SessionStore.ActiveBooked.PromotionStore = new PromotionStore
                {
                    Code = promotionItemViewModel.Code,
                    PromoteFormat = promotionItemViewModel.PromoteType,
                    MoneySale = promotionItemViewModel.Money,
                    PromotionInfo = promotionItemViewModel.Model
                };
                PageMap.NextHomeBookingPage();
            }

            var param = new PromotionDetailParam(promotionItemViewModel)
            {
                Cancel = Cancel,
                Confirm = Confirm,
            };
            PageMap.Next(new PromotionDetail(param));
        }
    }
}
