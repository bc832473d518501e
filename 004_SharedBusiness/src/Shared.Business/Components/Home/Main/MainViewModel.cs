/*
 * Base class for home-screen view models hosted by a BookingPageViewModel, exposing that model's
 * header, next fragment and map manager. The constructor marks the view as loading. OnAttachView
 * runs the sealed OnCreateView, which logs and calls SetContent, then fires OnLoadedView, then
 * clears IsLoadingView. Subclasses customise through virtual hooks, whose getters return null by
 * default.
 */
using System;
using Shared.Business.Base;
using Shared.Business.Components.Home.Main.Maps;
using Shared.Business.Models.Extender;
using Shared.Business.Storage;
using Shared.Core.JLocation;
using Shared.Core.Log;
using Shared.Core.Network;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.Components.Home.Main
{
    public partial class MainViewModel : Base.BaseViewModel, IGpsConnectionState
    {
        public bool IsReplaced { get; private set; }

        public bool IsLoadingView { get; private set; }
        
        public BookingPageViewModel BookingPageViewModel { get; set; }

        /// <summary>
        /// These pass straight through to BookingPageViewModel, so reading them before it is
        /// assigned throws.
        /// </summary>
        public HeaderHomeViewModel Header => BookingPageViewModel.Header;
        
        public NextFragment NextFragment => BookingPageViewModel.NextFragment;

        public MapManager MapManager => BookingPageViewModel.MapManager;

        public ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;

        public Action<MainViewModel> OnLoadedView { get; set; }

        public FragmentMap ControllerId { get; set; }
        
        protected MainViewModel()
        {
            IsLoadingView = true;
            OnInit();
        }

        private void OnInit()
        {
        }

        public void OnAttachView()
        {
            // IsLoadingView is still true while OnLoadedView runs and is cleared only after it
            // returns.
            OnCreateView();
            OnLoadedView?.Invoke(this);
            IsLoadingView = false;
        }

        protected virtual void SetContent()
        {
        }

        public virtual void OnGpsConnectionState(int what, FuseLocationStatus state)
        {
        }

        protected virtual void OnReplace(MainViewModel mainViewModel)
        {
        }

        public void OnReplace()
        {
            // IsReplaced is set before the overridable hook runs, so overrides already see it as
            // true.
            this.IsReplaced = true;
            this.OnReplace(this);
        }

        /// <summary>
        /// Sealed, so subclasses supply their content through SetContent instead.
        /// </summary>
        public sealed override void OnCreateView()
        {
            Logger.Debug("OnCreateView = " + GetType().Name);
            SetContent();
        }

        public virtual ICameraIdledEvent GetCameraIdledEvent()
        {
            return null;
        }
        
        public virtual INetworkConnectionState GetNetworkConnectionState()
        {
            return null;
        }

        public virtual Action<Position> GetActionLocationChanged()
        {
            return null;
        }

        public virtual void UpdateChangeData(UpdateChangeIndex index, object o = null)
        {

        }

        public virtual bool IsVisibleHeader()
        {
            return true;
        }
    }
}
