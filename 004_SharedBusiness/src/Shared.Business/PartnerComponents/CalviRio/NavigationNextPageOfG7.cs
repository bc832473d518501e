using FFImageLoading.Forms;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using Shared.Business.Account;
using Shared.Business.Components;
using Shared.Business.Components.Account;
using Shared.Business.Components.Booking;
using Shared.Business.Components.Driver;
using Shared.Business.Components.Home;
using Shared.Business.Components.Home.Book.CarSelection;
using Shared.Business.Components.Home.Book.CarSelection.SpecialCar;
using Shared.Business.Components.Home.Book.HowSrcAddress;
using Shared.Business.Components.Home.BookConfirm;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Driver;
using Shared.Business.Components.Home.FormInput;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.Main.Maps;
using Shared.Business.Components.Home.Payment;
using Shared.Business.Components.Home.Utilities;
using Shared.Business.Components.Home.Utilities.HistoryTrips;
using Shared.Business.Components.Home.Utilities.HistoryTrips.InDayFragment;
using Shared.Business.Components.Home.Utilities.HistoryTrips.ScheduleFragment;
using Shared.Business.Components.Home.Utilities.Loyalty;
using Shared.Business.Components.HowToUse;
using Shared.Business.Components.HowToUse.Car;
using Shared.Business.Components.HowToUse.Schedule;
using Shared.Business.Components.MyFavorites;
using Shared.Business.Components.Order;
using Shared.Business.Components.Popup;
using Shared.Business.Components.Promotions;
using Shared.Business.Components.Rating;
using Shared.Business.Components.Register;
using Shared.Business.Components.Utilities.Contact;
using Shared.Business.Components.Utilities.Intro;
using Shared.Business.Components.Utilities.Loyalty;
using Shared.Business.Components.Utilities.Loyalty.Point;
using Shared.Business.Config;
using Shared.Business.Core.Utility;
using Shared.Business.Navigation;
using Shared.Business.PartnerComponents.CalviRio.Account;
using Shared.Business.PartnerComponents.CalviRio.Home;
using Shared.Business.PartnerComponents.CalviRio.Register;
using Shared.Business.PartnerComponents.Hp.Account;
using Shared.Business.PartnerComponents.Hp.Home;
using Shared.Business.PartnerComponents.WeldeMex.Account;
using Shared.Business.PartnerComponents.WeldeMex.Book;
using Shared.Business.PartnerComponents.WeldeMex.Utilities.Loyalty.Point;
using Shared.Business.Storage.Constant;
using Shared.Connect;
using Shared.Connect.API;
using Shared.Connect.Controller.BankLinking.TPBank;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.DBRealm.Realms;
using Shared.Connect.Model;
using Shared.Core.Constants;
using Shared.Core.Defines;
using Shared.Core.Dependency;
using Shared.Core.Extender;
using Shared.Core.Interface;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Essentials;
using Xamarin.Forms;
using static Shared.Core.Resources.FontFamilyCore;
using Shared.Business.Components.HighlightLocation;


namespace Shared.Business.PartnerComponents.CalviRio
{
    public class NavigationNextPageOfG7 : NavigationNextPage
    {
        public override NextFragment GetBookNextFragment(IPageViewModel pageViewModel)
        {
            return new CalviRio.Book.NextFragmentOfG7(pageViewModel);
        }

        public override LfContentPage GetHomeBookingPage()
        {
            return new BookingPageOfG7();
        }

        public override void ShowMainBooking()
        {
            ShowHomeBookingPage(true);
        }

        public override void ShowAccountDetailPage()
        {
            PageMap.Next(new AccountDetailOfG7Page());
        }

        public override Page GetSignInPage(SignInParam param)
        {
            return new SignInPageOfG7(param);
        }

        public override void ShowHighlightLocationPage(HighlightLocationPageParams param)
        {
            PageMap.Next(new HighlightLocationPageV2(param));
        }
    }
}
