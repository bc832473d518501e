/*
 * Drives a partner-specific booking confirmation screen: an empty code-behind grid plus a view
 * model built on the shared confirm-booking view model. When content is set, the view model picks
 * a starting company and passes it to UpdateCompanyToView. The favorite-company popup sends its
 * selection back through the same method. That method stores the company on ActiveBooked, keeps or
 * replaces the vehicle type, and rechecks the price when the promotion or distance is valid. A
 * utilities modal writes the customer note back to ActiveBooked.
 */
using System.Linq;
using Shared.Business.Components.Home.BookConfirm;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Business.Storage.Dao;
using Shared.Connect.Constant;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Model;
using Shared.Core.Constant;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Language;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.WeldeMex.Book;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class BookingConfirmFragmentWeldeMex : MainGrid
{
	public BookingConfirmFragmentWeldeMex()
	{
		InitializeComponent();
	}
}

public class BookingConfirmFragmentWeldeMexViewModel : BookingConfirmFragmentViewModel
{
    private FavoriteCompanyModel _favoriteCompanyModel;
    public FavoriteCompanyModel FavoriteCompanyModel
    {
        get => _favoriteCompanyModel;
        set => SetProperty(ref _favoriteCompanyModel, value);
    }

    public DelegateCommand PaymentMethodCommand { get; set; }

    private LabelViewModel<int> _utilitiesViewModel;

    public LabelViewModel<int> UtilitiesViewModel
    {
        get => _utilitiesViewModel;
        set => SetProperty(ref _utilitiesViewModel, value);
    }

    public BookingConfirmFragmentWeldeMexViewModel()
    {
        // Tapping the favorite-company row opens a popup listing the companies for the active
        // route, and the chosen company comes back through UpdateCompanyToView.
        FavoriteCompanyModel = new FavoriteCompanyModel(() =>
        {
            LfPopupPage.ShowAsync(new FavoriteCompanyPopup(new FavoriteCompanyParam()
            {
                Companies = NextFragment.CompaniesByActiveRoute(),
                CallBack = UpdateCompanyToView,
            }));
        });

        PaymentMethodCommand = new DelegateCommand(() =>
        {
        }, 500);

        // Builds the utilities label in the constructor; tapping it opens the note modal.
        InitUtilities();
    }

    /// <summary>
    /// Replaces the base property set so that promotion taps go through TappedPromotion and the
    /// call button calls the company found via NextFragment.
    /// </summary>
    protected override ConfirmBookingFragmentProperty InitConfirmBookingProperty()
    {
        return new ConfirmBookingFragmentProperty()
        {
            PromotionViewModel = new PromotionViewModel(TappedPromotion),
            CallButton = new LabelViewModel(()=>
            {
                ConfirmBookingProperty?.CallCompany(NextFragment);
            }, 500)
        };
    }

    public override void InitCenterMarker(bool isMoveMap)
    {
        // The isMoveMap argument is ignored; a new pin view model is created on every call.
        CenterMarkerViewModel = new Components.Home.Book.HowSrcAddress.PinModelViewModel(this);
    }

    private void TappedPromotion()
    {
        ConfirmBookingProperty?.TappedPromotion(BookingConfirmProcess);
    }

    private void UpdateCompanyToView(Company company)
    {
        FavoriteCompanyModel.UpdateWhenSelected(company).UpdateDesc(company);

        // The company is stored before the vehicle check, so it stays on the booking even when
        // that check returns early.
        ActiveBooked.Company = company;

        var vehicleTypes = PageMap.NavigationNextPage.GetRouteVehicleOfActiveCompany();
        // With no vehicles for the company, only a toast is shown; the vehicle type is left as it
        // was and no price check runs.
        if (vehicleTypes.Empty())
        {
            Toast.Show(Core.Resources.Strings.VehicleNotExist);
            return;
        }

        // The current vehicle is kept if the new company still offers it, otherwise the
        // DefaultActive vehicle, or failing that the first one. Example: current VehicleId 3 with
        // offered ids 1 and 2, where 2 is DefaultActive, gives 2.
        if (ActiveBooked.VehicleType != null)
        {
            if (vehicleTypes.FirstOrDefault(type => type.VehicleId == ActiveBooked.VehicleType.VehicleId) == null)
            {
                ActiveBooked.VehicleType = vehicleTypes.FirstOrDefault(type => type.DefaultActive) ?? vehicleTypes.FirstOrDefault();
                ConfirmBookingProperty.ActiveVehicleTypeModel = new VehicleTypeModel(ActiveBooked.VehicleType);
            }
        }
        else
        {
            ActiveBooked.VehicleType = vehicleTypes.FirstOrDefault(type => type.DefaultActive) ?? vehicleTypes.FirstOrDefault();
            ConfirmBookingProperty.ActiveVehicleTypeModel = new VehicleTypeModel(ActiveBooked.VehicleType);
        }

        // The price and promotion are rechecked only when the promotion or the distance is valid.
        if (ActiveBooked.IsValidPromotion() || ActiveBooked.IsValidDistance())
        {
            CheckPriceAndSaleOffCode();
        }
    }

    private async void CheckPriceAndSaleOffCode()
    {
        // The request accepts the promotion code currently shown, which is null when no promotion
        // model is set.
        CheckPriceAndSaleOffCodeRequestV5 request = BookingUtils.GetCheckPriceAndSaleOffCodeRequestV5(PromotionActionType.Accept,ConfirmBookingProperty.PromotionViewModel.Model?.Code);
        PriceAndSaleOffCodeParam param = new PriceAndSaleOffCodeParam
        {
            IsWaitingDialog = true,
            IsChangeAddress = false,
            CallSuccess = isApplicable =>
            {
                // When the code no longer applies, the booking gets an empty PromotionStore and
                // the promotion view is refreshed from it.
                if (!isApplicable)
                {
                    ActiveBooked.PromotionStore = new PromotionStore();
                    ConfirmBookingProperty.PromotionViewModel.Update(ActiveBooked.PromotionStore, false);
                }
            }
        };
        await BookingConfirmProcess.CheckPriceAndSaleOffCode(param, request);
    }

    private void InitUtilities()
    {
        LabelViewModel<int> vm = new LabelViewModel<int>(ShowUtilitiesPage, 500) { TextColor = Resources.Colors.JalbeTorColorGray };
        UtilitiesViewModel = vm;
    }

    protected override void SetContent()
    {
        base.SetContent();
        // Runs after base.SetContent, so the company choice comes after the shared content is set
        // up.
        var companyDefault = InitFavoriteCompanyInfo();
        UpdateCompanyToView(companyDefault);
    }


    private Company InitFavoriteCompanyInfo()
    {
        // First preference is a company named by the booking's promotion.
        var companiesPromotion = ActiveBooked.PromotionStore?.GetCompanyIds();
        if (!companiesPromotion.Empty())
        {
            Company companyPromo = null;
            //find by company promotion
            foreach (var company in SessionStore.Current.Companies)
            {
                foreach (var i in companiesPromotion)
                {
                    if (i == company.CompanyKey)
                    {
                        companyPromo = company;
                        break;
                    }
                }

                if (companyPromo != null)
                {
                    break;
                }
            }

            if (companyPromo != null)
            {
                // Marks the promotion company and its direct children Favorite and every other
                // company Normal, saving each through CompanyDao. Example: promotion key 10 makes
                // a company with ParentId 10 Favorite and one with ParentId 5 Normal.
                foreach (var company in SessionStore.Current.Companies)
                {
                    company.CompanyType = (company.CompanyKey == companyPromo.CompanyKey ||
                                           company.ParentId == companyPromo.CompanyKey)
                        ? CompanyType.Favorite
                        : CompanyType.Normal;
                    CompanyDao.Update(company);
                }

                return companyPromo;
            }
        }

        // get company favorite that parent 
        Company companyWithFavoriteAndParent = SessionStore.Current.Companies.FirstOrDefault(company =>
            company.CompanyType == CompanyType.Favorite && company.IsParent());
        // Without a promotion match, the order of preference is a favorite parent, then any
        // favorite, then a parent or the first company.
        if (companyWithFavoriteAndParent != null)
        {
            return companyWithFavoriteAndParent;
        }

        Company companyWithFavorite =
            SessionStore.Current.Companies.FirstOrDefault(company => company.CompanyType == CompanyType.Favorite);
        if (companyWithFavorite != null)
        {
            return companyWithFavorite;
        }

        // Requires at least one company in the session, because index 0 is the final fallback.
        Company companyParent = SessionStore.Current.Companies.FirstOrDefault(company => company.IsParent()) ??
                                SessionStore.Current.Companies[0];
        // Favorite types are rewritten around the fallback company in the same way as for a
        // promotion company, so later calls find it through the favorite checks above.
        foreach (var company in SessionStore.Current.Companies)
        {
            company.CompanyType = (company.CompanyKey == companyParent.CompanyKey ||
                                   company.ParentId == companyParent.CompanyKey)
                ? CompanyType.Favorite
                : CompanyType.Normal;
            CompanyDao.Update(company);
        }

        return companyParent;
    }

    protected override void UpdateNotifyContentByRoute()
    {
        string notifyContent = ActiveBooked.Route.RouteOption.NotifyContent;
        // The notification is always shown; the route's own text is used only when it is non-blank
        // and the Vietnamese culture is active.
        Property.RouteNotification.IsVisible = true;
        if (!string.IsNullOrWhiteSpace(notifyContent) && LanguageCultureUtils.IsVi)
        {
            Property.RouteNotification.Text = notifyContent;
        }
        else
        {
            Property.RouteNotification.Text = Strings.RouteNotifyContent;
        }
    }

    /// <summary>
    /// Overridden with an empty body, so this screen adds no top-right view.
    /// </summary>
    protected override void InitTopRightView()
    {
    }

    /// <summary>
    /// Overridden with an empty body, so this screen renders no footer.
    /// </summary>
    protected override void RenderFooterView()
    {
    }

    private async void ShowUtilitiesPage()
    {
        // The keyboard is closed before the modal is pushed over the screen.
        NativeHelperService.Current.CloseKeyboard();

        // The modal returns the note through AcceptNote, which overwrites any earlier
        // ActiveBooked.Comment.
        var utilitiesParam = new BookingUtilitiesParam()
        {
            AcceptNote = (customerNote) => { ActiveBooked.Comment = customerNote; },
        };
        await PageMap.Navigation.PushModalAsync(new BookingUtilitiesModal(utilitiesParam));
    }

    protected override void RightToAddressExecute()
    {
        // The second destination is cleared before the base class handles the right-side address
        // tap.
        Property.ClearDstAddress2(ActiveBooked);
        base.RightToAddressExecute();
    }
}
