/*
 * Navigation for the WeldeMex booking flow, built on the JalbeTor one. It swaps in WeldeMex
 * view-car processing, the JalbeTor-named route, a WeldeMex booking confirm fragment and a rating
 * grid. Booking and confirm requests both end in BookingConfirmFragmentWeldeMex. The confirm
 * request without a booking parameter opens it at BookingFragmentByTrip.Start.
 * CompaniesByPromotion narrows the session's companies to a single favorite.
 */
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.Rating;
using Shared.Business.Components.Home.ViewCar.TcpProcess;
using Shared.Business.PartnerComponents.JalbeTor;
using Shared.Business.PartnerComponents.WeldeMex.Rating;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;

namespace Shared.Business.PartnerComponents.WeldeMex.Book
{
    public class NextFragmentWeldeMex : JalbeTorNextFragment
    {
        public NextFragmentWeldeMex(IPageViewModel pageViewModel) : base(pageViewModel)
        {
        }
        
        public override ViewCarTcpProcess CreateViewCarTcpProcess(BookingPageViewModel model)
        {
            return new ViewCarTcpProcessWeldeMex(model);
        }

        public override void SetTaxiRoute(IPageViewModel pageViewModel)
        {
            NextRoute = new NextRouteJalbeTor(pageViewModel);
        }
        
        public override void ShowBookingFragment(BookingFragmentParam param)
        {
            ShowBookingConfirmFragment(param);
        }

        protected override void ShowBookingConfirmFragment(BookingFragmentParam param)
        {
            IPageViewModel.ShowView(new BookingConfirmFragmentWeldeMex(param));
        }

        public override void ShowConfirmFragment(ConfirmFragmentParam param = null)
        {
            ShowBookingConfirmFragment(new BookingFragmentParam(BookingFragmentByTrip.Start));
        }

        public override void ShowConfirmFragment(BookingFragmentParam bookingFragmentParam, ConfirmFragmentParam param = null)
        {
            ShowBookingConfirmFragment(bookingFragmentParam);
        }

        public override void ShowBookingRating(RatingParam param)
        {
            // The header is hidden before the rating grid is shown.
            IPageViewModel.Header.SetHideHeader();
            IPageViewModel.ShowView(new RatingMainGrid(param));
        }
        
        public override List<Company> CompaniesByPromotion()
        {
            // A favorite parent comes first, then the first favorite of any kind, and with no
            // favorite the base class decides. For session favorites [child A, parent P], the
            // result is [P].
            var parent = SessionStore.Current.Companies.FirstOrDefault(company => company.CompanyType == CompanyType.Favorite && company.IsParent());
            if (parent != null) return new List<Company> { parent };
            var companies = SessionStore.Current.Companies.FirstOrDefault(company => company.CompanyType == CompanyType.Favorite);
            return companies == null ? base.CompaniesByPromotion() : new List<Company> { companies };
        }
    }
}
