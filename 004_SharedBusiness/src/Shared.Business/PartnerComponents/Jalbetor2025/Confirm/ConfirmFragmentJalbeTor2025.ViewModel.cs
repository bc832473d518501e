/*
 * Drives the JalbeTor 2025 booking confirm screen on top of the shared confirm-fragment view
 * model. The constructor builds the utilities and route-notice label models; SetContent then
 * refreshes the route notice, demotes favorite companies and picks one, and chooses a vehicle type
 * valid for it, rechecking price and promotion when the booking qualifies. Destination search, the
 * payment-method picker and the utilities modal write their results back into ActiveBooked or
 * BookPaymentType, state shared with the base class and the booking processes.
 */
using System;
using System.Linq;
using Shared.Business.Components.Home.BookConfirm;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Search;
using Shared.Business.Models;
using Shared.Business.PartnerComponents.JalbeTor;
using Shared.Business.PartnerComponents.WeldeMex.Book;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Business.Storage.Dao;
using Shared.Business.Utilities;
using Shared.Connect.Constant;
using Shared.Connect.Controller.OrderTrip;
using Shared.Core.Constant;
using Shared.Core.Extender;
using Shared.Core.Language;
using Shared.Core.MVVM;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.Resources;
using PMT = Shared.Business.PartnerComponents.JalbeTor.PaymentMethodTypeItem;


namespace Shared.Business.PartnerComponents.Jalbetor2025.Confirm
{
    public partial class ConfirmFragmentJalbeTor2025 : MainGrid
    {
    }

    public class ConfirmFragmentJalbeTor2025ViewModel : ConfirmFragmentViewModel
    {
        private LabelViewModel<int> _utilitiesViewModel;
        private PMT _bookPaymentType;

        public LabelViewModel<int> UtilitiesViewModel
        {
            get => _utilitiesViewModel;
            set => SetProperty(ref _utilitiesViewModel, value);
        }

        public LabelViewModel RouteNotification { get; set; }

        public DelegateCommand PaymentMethodCommand { get; set; }

        public PMT BookPaymentType
        {
            get => _bookPaymentType;
            set => SetProperty(ref _bookPaymentType, value);
        }

        public ConfirmFragmentJalbeTor2025ViewModel()
        {
            PaymentMethodCommand = new DelegateCommand(() => { }, 500);
            // RouteNotification must exist before SetContent runs, since
            // UpdateNotifyContentByRoute writes to it without a null check.
            InitRouteNotification();
            InitUtilities();
        }

        private void InitUtilities()
        {
            UtilitiesViewModel = new LabelViewModel<int>(ShowUtilitiesPage)
            {
                TextColor = Colors.JalbeTorColorGray
            };
        }

        private async void ShowUtilitiesPage()
        {
            NativeHelperService.Current.CloseKeyboard();
            await PageMap.Navigation.PushModalAsync(new BookingUtilitiesModal(new BookingUtilitiesParam
            {
                AcceptNote = s =>
                {
                    // A note accepted in the modal replaces the booking's comment.
                    ActiveBooked.Comment = s;
                }
            }));
        }

        protected override void SetContent()
        {
            base.SetContent();
            SetNotifyRouteContent();
            var company = InitFavoriteCompanyInfo();
            UpdateCompanyToView(company);
        }

        private void UpdateCompanyToView(Company company)
        {
            ActiveBooked.Company = company;
            // Vehicles are looked up for the company just stored in ActiveBooked, so the company
            // must be set first.
            var vehicles = PageMap.NavigationNextPage.GetRouteVehicleOfActiveCompany();
            if (vehicles.Empty())
            {
                // With no vehicles the toast is shown and the vehicle and price steps are skipped.
                Toast.Show(Strings.VehicleNotExist, ToastDuration.Long);
                return;
            }

            if (ActiveBooked.VehicleType != null)
            {
                // A current type missing from the new list is replaced: e.g. current id 7 against
                // a list of 5 and 3, where 3 is DefaultActive, picks 3; with no DefaultActive it
                // picks 5, the first.
                if (vehicles.FirstOrDefault(type => type.VehicleId == ActiveBooked.VehicleType.VehicleId) ==
                    null)
                {
                    ActiveBooked.VehicleType = vehicles.FirstOrDefault(type => type.DefaultActive)
                                               ?? vehicles.FirstOrDefault();
                    ConfirmBookingProperty.ActiveVehicleTypeModel = new VehicleTypeModel(ActiveBooked.VehicleType);
                }
            }
            else
            {
                // With no type chosen yet, the same default-active-else-first rule applies.
                ActiveBooked.VehicleType = vehicles.FirstOrDefault(type => type.DefaultActive)
                                           ?? vehicles.FirstOrDefault();
                ConfirmBookingProperty.ActiveVehicleTypeModel = new VehicleTypeModel(ActiveBooked.VehicleType);
            }


            // Price and promotion are rechecked only when the booking has a valid promotion or a
            // valid distance.
            if (ActiveBooked.IsValidPromotion() ||
                ActiveBooked.IsValidDistance()) CheckPriceAndSaleOffCode();
        }

        private async void CheckPriceAndSaleOffCode()
        {
            // Requests a voucher check for the current promotion code, or null when there is no
            // promotion model.
            var request =
                BookingUtils.GetCheckPriceAndSaleOffCodeRequestV5(PromotionActionType.Voucher,
                    ConfirmBookingProperty.PromotionViewModel.Model?.Code);
            var param = new PriceAndSaleOffCodeParam
            {
                IsWaitingDialog = true,
                IsChangeAddress = false,
                CallSuccess = isApplicable =>
                {
                    // A code that no longer applies is cleared by giving the booking an empty
                    // PromotionStore and passing false to the promotion view.
                    if (!isApplicable)
                    {
                        ActiveBooked.PromotionStore = new PromotionStore();
                        ConfirmBookingProperty.PromotionViewModel.Update(ActiveBooked.PromotionStore, false);
                    }
                }
            };
            await BookingConfirmProcess.CheckPriceAndSaleOffCode(param, request);
        }

        private Company InitFavoriteCompanyInfo()
        {
            // Every favorite company is demoted to normal and saved through CompanyDao.
            foreach (var company in SessionStore.Current.Companies)
            {
                if (company.CompanyType == CompanyType.Favorite)
                {
                    company.CompanyType = CompanyType.Normal;
                    CompanyDao.Update(company);
                }
            }

            // Returns the first parent company, else the first in the list; indexing needs at
            // least one company.
            return SessionStore.Current.Companies.FirstOrDefault(company => company.IsParent()) ??
                   SessionStore.Current.Companies[0];
        }

        public void InitRouteNotification()
        {
            // Hidden by default; shown only when the route has an option whose NotifyContent is
            // not blank.
            RouteNotification = new LabelViewModel {IsVisible = false};
            if (ActiveBooked.Route?.RouteOption == null) return;
            RouteNotification.IsVisible = !string.IsNullOrWhiteSpace(ActiveBooked.Route.RouteOption.NotifyContent);
            if (RouteNotification.IsVisible)
                RouteNotification.Text = ActiveBooked.Route.RouteOption.NotifyContent;
        }

        protected virtual void SetNotifyRouteContent()
        {
            if (ActiveBooked.Route is null) return;
            // The && short-circuits, so the stored flag is read and removed only when IsSolsaza is
            // on; one stored flag shows the modal at most once.
            if (SessionStore.Option.IsSolsaza && ParameterStore.GetAndRemove<bool>(ParameterStoreKey.BackRouteAdvertisePopup)) Form.BackRouteAdvertiseModal.Show();
            UpdateNotifyContentByRoute();
        }

        /// <summary>
        /// Needs Route.RouteOption to be non-null. The notice is always made visible; route content
        /// is shown only in Vietnamese, and otherwise, or when blank, the generic
        /// RouteNotifyContent text is used.
        /// </summary>
        protected void UpdateNotifyContentByRoute()
        {
            var content = ActiveBooked.Route.RouteOption.NotifyContent;
            RouteNotification.IsVisible = true;
            if (!string.IsNullOrWhiteSpace(content) && LanguageCultureUtils.IsVi)
            {
                RouteNotification.Text = content;
                return;
            }

            RouteNotification.Text = Strings.RouteNotifyContent;
        }

        protected override void RightToAddressExecute()
        {
            SearchToAddress(async address =>
            {
                // After a destination is chosen: update its text, redraw the end marker, then
                // recheck the voucher price.
                Property.SetDstAddressTextAndRightIcon(address.GetDisplayAddress(""));
                MapManager.DrawEndMarker((Address) ActiveBooked.DstAddress, address.Name,
                    Property.DstAddressVm.Marker);
                await BookingConfirmProcess.CheckPriceAndSaleOffCodeAsync(PromotionActionType.Voucher);
            });
        }

        private void SearchToAddress(Action<BaAddress> action = null)
        {
            PageMap.Next(new RalreRio.SearchAddressPage.SearchAddressPageG7(new SearchAddressPageParams
            {
                CurrentAddress = ActiveBooked.DstAddress,
                DefaultAddress = ActiveBooked.SrcAddress,
                Source = SourceSearch.To,
                Back = PageMap.Back,
                HandleAddress = (address, textSearch) =>
                {
                    // The new address is stored before the action runs, so the action reads it
                    // back from ActiveBooked.DstAddress; the search text is ignored.
                    ActiveBooked.DstAddress = address;
                    action?.Invoke(ActiveBooked.DstAddress);
                }
            }));
        }

        public void PaymentMethodExcute()
        {
            // The picked method is kept in BookPaymentType, which raises a change for bound views.
            PageMap.Next(new ChoosePaymentType(new ChoosePaymentTypeViewModelParam
            {
                CallBack = item => { BookPaymentType = item; }
            }));
        }
    }
}
