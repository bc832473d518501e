/*
 * Shows this partner's own booking-confirmation view and takes every other navigation step from
 * NextFragmentWeldeMex. The constructor only passes the page view model on to the base.
 */
using Shared.Business.Components.Home.Main;
using Shared.Business.PartnerComponents.WeldeMex.Book;
using Shared.Connect;
using Shared.Connect.Model;
using Shared.Core.Extender;
using Shared.Business.Components.Home.Book;
using Shared.Business.Storage;
using Shared.Business.Components.Home.BookConfirm;
using Xamarin.Essentials;

namespace Shared.Business.PartnerComponents.AlbeDex
{
    public class NextFragmentAlbeDex : NextFragmentWeldeMex
    {
        public NextFragmentAlbeDex(IPageViewModel pageViewModel) : base(pageViewModel)
        {

        }

        /// <summary>
        /// The param is passed unchanged to the partner confirm view, which is shown through the
        /// page view model.
        /// </summary>
        protected override void ShowBookingConfirmFragment(BookingFragmentParam param)
        {
            IPageViewModel.ShowView(new BookingConfirmFragmentAlbeDex(param));
        }
    }
}
