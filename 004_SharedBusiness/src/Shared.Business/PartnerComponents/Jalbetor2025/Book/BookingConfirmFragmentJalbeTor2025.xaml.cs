/*
 * Pairs a compiled XAML view with a view model for confirming a booking. The view model extends a
 * base confirm view model and adds a payment method that the user picks on a chooser page, whose
 * callback writes the choice back. Choosing a destination updates its text and end marker,
 * reactivates a route if the current one is inactive, then opens source-address confirmation.
 */
using System;
using MagicGradients;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Search;
using Shared.Business.Models;
using Shared.Business.PartnerComponents.RalreRio.Booking;
using Shared.Business.PartnerComponents.JalbeTor;
using Shared.Business.PartnerComponents.WeldeMex.Book;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Business.Utilities;
using Shared.Core;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Syncfusion.SfNavigationDrawer.XForms;

namespace Shared.Business.PartnerComponents.Jalbetor2025.Book;
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class BookingConfirmFragmentJalbeTor2025 : MainGrid
{
    public BookingConfirmFragmentJalbeTor2025()
    {
        InitializeComponent();
    }
}

public class BookingConfirmFragmentJalbeTor2025ViewModel : BookingConfirmFragmentWeldeMexViewModel
{

    private PaymentMethodTypeItem _bookPaymentType;

    public PaymentMethodTypeItem BookPaymentType
    {
        get => _bookPaymentType;
        set => SetProperty(ref _bookPaymentType, value);
    }


    public BookingConfirmFragmentJalbeTor2025ViewModel()
    {
        // Default shown until the chooser's callback replaces it.
        BookPaymentType = new PaymentMethodTypeItem()
        {
            Name = Strings.BookPaymentTitle,
            ImageUrL = "\uF53A"
        };
        PaymentMethodCommand = new DelegateCommand(PaymentMethodExcute,500);
    }
    
    public void PaymentMethodExcute()
    {
        PageMap.Next(new ChoosePaymentType(new ChoosePaymentTypeViewModelParam()
        {
            CallBack = (item) =>
            {
                // Replaces the constructor's default with whatever item the chooser returns.
                BookPaymentType = item;
            }
        }));
    }
    
    private void ShowConfirmFragment(Action<BaAddress, string> handleAddress = null)
    {
        ShowConfirmAddress(handleAddress);
    }

    private void ShowConfirmAddress(Action<BaAddress, string> handleAddress = null)
    {
        PageMap.Next(new ConfirmSourceAddressPage(new ConfirmAddressParams()
        {
            CurrentAddress = ActiveBooked.SrcAddress,
            HandleAddress = (address, s) =>
            {
                // A supplied handler takes over entirely; the return skips saving history,
                // updating the source and rechecking the price.
                if (handleAddress != null)
                {
                    handleAddress(address, s);
                    return;
                }

                // Saves to history first, then updates the source so the price check below runs
                // against the new address.
                ConfirmAddressHistoryDao.InsertAddressHistory(address);
                UpdateFromAddress(address);
                CheckPriceAndSaleOffCodeChangeAddress();
            }
        }));
    }

    /// <summary>
    /// Left empty, so this view model shows nothing when asked for the source-address view.
    /// </summary>
    protected override void ShowViewSFromAddress()
    {

    }

    protected override void ShowViewSToAddress()
    {
        BookingUtils.SearchToAddress((address) =>
        {
            Property.SetDstAddressTextAndRightIcon(UiUtils.GetDisplayAddress(address, ""));
            MapManager.DrawEndMarker(ActiveBooked.DstAddress, address.Name, Property.DstAddressVm.Marker);
            var route = ActiveBooked.Route;
            // Matches only a non-null route that is inactive; a null route skips the reset.
            if (route is {IsActive: false})
            {
                ActiveBooked.SetRouteByAction(ActiveBooked.GetActiveRouteInRegionWithDefault(ActiveBooked.ActiveRegion));
            }

            // Called without a handler, so the confirmed source address takes the default save,
            // update and price-check path.
            ShowConfirmFragment();
        }, FavoriteSearch.None);
    }
}
