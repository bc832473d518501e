/*
 * Provides the default booking-fragment process, with shared accessors to the active booking and
 * to the view model's property, booking process, map manager and centre marker. SetContent shows
 * the source address, which does nothing here, then the destination address through Property; the
 * protected constructor and virtual steps let derived processes replace either step.
 */
using Shared.Business.Storage;
using Shared.Business.Storage.Preference;
using Shared.Business.Components.Home.Main.Maps;
using Shared.Business.Models;
using Shared.Business.Utilities;
using Shared.Core;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.Resources;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Shared.Business.Components.Home.Book.Reload
{
    public class BookingFragmentProcessNone
    {
        protected readonly BookingFragmentViewModel ViewModel;
        public ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;
        public BookingFragmentProperty Property => ViewModel.Property;
        public BookingProcess BookingProcess => ViewModel.BookingProcess;
        public MapManager MapManager => ViewModel.MapManager;
        public HowSrcAddress.CenterImageViewModel CenterMarker => ViewModel.CenterMarkerViewModel;

        protected BookingFragmentProcessNone(BookingFragmentViewModel viewModel)
        {
            ViewModel = viewModel;
            // Logs the concrete type name, which shows which derived process was created.
            Logger.Debug("BookingFragmentProcessNone =>>>", GetType().Name);
        }

        public virtual void SetContent()
        {
            ShowSrcAddress();
            ShowDstAddress();
        }

        public virtual void ShowSrcAddress()
        {

        }

        public virtual void ShowDstAddress()
        {
            Property.ShowDstAddress(ActiveBooked.DstAddress, ActiveBooked, MapManager);
        }


        public virtual void MoveMapWhenSizeChanged()
        {
            // Recentres on the active booking's source position at the current zoom, so SrcAddress
            // must be set when this runs.
            MapManager.MoveCameraByZoom(ActiveBooked.SrcAddress.Position, MapManager.CurrentZoom);
        }
    }
}
