/*
 * A booking-confirmation view model for the AlbeDex partner, built on the shared confirm-booking
 * view model. When its content is set, it picks the first session company if the booking has none.
 * It then shows that company's display name, or the app name if there is no company. If the active
 * booking has a valid promotion or a valid distance, it asks the booking-confirm process to
 * re-check the price and promotion code, and it clears the promotion when the code no longer
 * applies. The promotion and call buttons go to the confirm-booking property, and the utilities
 * label opens a modal whose accepted note becomes the booking's comment.
 */
using Shared.Business.Components.Home.BookConfirm;
using Shared.Business.Components.Home.Confirm;
using Shared.Core.MVVM;
using Xamarin.Essentials;
using Xamarin.Forms;
using Shared.Connect.Constant;
using Shared.Connect.Controller.OrderTrip;
using Shared.Business.Storage.Constant;
using Shared.Business.Components.Home.Main;
using Shared.Business.Resources;
using System.Linq;
using Shared.Business.Storage;
using static Shared.Core.Resources.FontFamilyCore;
using Shared.Business.PartnerComponents.WeldeMex.Book;
using Shared.Business.Components.Home.Book.HowSrcAddress;
namespace Shared.Business.PartnerComponents.AlbeDex
{
    public class BookingConfirmFragmentAlbeDexViewModel : BookingConfirmFragmentViewModel
    {
        private LabelViewModel<int> _utilitiesViewModel;
        public DelegateCommand PaymentMethodCommand { get; set; }

        public LabelViewModel<int> UtilitiesViewModel { get => _utilitiesViewModel; set => SetProperty(ref _utilitiesViewModel, value); }

        private string _companyName;

        public string CompanyName { get => _companyName; set => SetProperty(ref _companyName, value); }

        public BookingConfirmFragmentAlbeDexViewModel() : base()
        {
            PaymentMethodCommand = new DelegateCommand(() =>

            {
                return;
            });

            InitUtilities();
        }

        protected override ConfirmBookingFragmentProperty InitConfirmBookingProperty()
        {
            return new ConfirmBookingFragmentProperty
            {
                PromotionViewModel = new PromotionViewModel(() =>
                {
                    TappedPromotion();
                }),
                CallButton = new LabelViewModel(() =>
                {
                    // The lambda reads ConfirmBookingProperty at tap time, not when it is built,
                    // so it uses whichever property object is set then; the null-conditional skips
                    // the call if none is set.
                    ConfirmBookingProperty?.CallCompany(NextFragment);
                })
            };
        }

        public override void InitCenterMarker(bool isMoveMap)
        {
            // A fresh pin marker bound to this view model replaces any earlier one on every call.
            CenterMarkerViewModel = new PinModelViewModel(this);
        }

        private void TappedPromotion()
        {
            ConfirmBookingProperty?.TappedPromotion(BookingConfirmProcess);
        }

        private async void CheckPriceAndSaleOffCode()
        {
            // Apply mode uses the current promotion code; a missing promotion model gives a null
            // code.
            var requestCheckPriceAndPromotion = BookingUtils.GetCheckPriceAndSaleOffCodeRequestV5(type: PromotionActionType.Apply, code: ConfirmBookingProperty.PromotionViewModel.Model?.Code);

            PriceAndSaleOffCodeParam param = new PriceAndSaleOffCodeParam
            {
                IsWaitingDialog = true,
                IsChangeAddress = false,
                CallSuccess = (isApplicable) =>
                {
                    // An inapplicable code is dropped by swapping in an empty PromotionStore and
                    // refreshing the promotion view from it, so the screen stops showing the old
                    // code.
                    if (!isApplicable)
                    {
                        ActiveBooked.PromotionStore = new PromotionStore();
                        ConfirmBookingProperty.PromotionViewModel.Update(ActiveBooked.PromotionStore);
                    }
                }
            };
            await BookingConfirmProcess.CheckPriceAndSaleOffCode(param, requestCheckPriceAndPromotion);
        }

        void InitUtilities()
        {
            UtilitiesViewModel = new LabelViewModel<int>(ShowUtilitiesPage)
            {
                TextColor = Colors.JalbeTorColorGray
            };
        }

        protected override void SetContent()
        {
            base.SetContent();

            if (ActiveBooked.Company == null)
            {
                // FirstOrDefault gives null when the session has no companies, which the app-name
                // fallback below covers.
                ActiveBooked.Company = SessionStore.Current.Companies.FirstOrDefault();
            }

            CompanyName = ActiveBooked.Company?.GetDisplayName() ?? AppInfo.Name;

            // Either condition alone is enough to start the price and promotion re-check.
            if (ActiveBooked.IsValidPromotion() || ActiveBooked.IsValidDistance())
            {
                CheckPriceAndSaleOffCode();
            }
        }

        /// <summary>
        /// An empty override means the base implementation does not run for this view model.
        /// </summary>
        protected override void InitTopRightView()
        {
        }

        protected override void RenderFooterView()
        {
        }

        private async void ShowUtilitiesPage()
        {
            // The keyboard is closed before the modal is pushed so it does not stay over the
            // utilities page.
            Shared.Core.Dependency.NativeHelperService.Current.CloseKeyboard();
            BookingUtilitiesParam param = new BookingUtilitiesParam
            {
                AcceptNote = (s) =>
                {
                    // Each accepted note overwrites the booking's previous comment.
                    ActiveBooked.Comment = s;
                }
            };

            BookingUtilitiesModal utilitiesPage = new BookingUtilitiesModal(param);
            await PageMap.Navigation.PushModalAsync(utilitiesPage);
        }
    }
}
