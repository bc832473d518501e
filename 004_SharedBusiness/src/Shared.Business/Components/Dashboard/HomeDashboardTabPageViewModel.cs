/*
 * Relays page lifecycle events to an optional tab manager: creating the view selects tab 0, and
 * appear or disappear events are forwarded. Each call is skipped while no manager is set.
 */
using System.Collections.Generic;
using Shared.Business.Components.Home.Main;
using Shared.Core.MVVM;

namespace Shared.Business.Components.Dashboard
{
    public class HomeDashboardTabPageViewModel : ViewModel
    {
        public IDashboardTabManager DashboardTabManager { get; set; }

        #region public functions
        public override void OnCreateView()
        {
            DashboardTabManager?.OnSelectionChanged(0);
        }

        public override void OnAppearView()
        {
            DashboardTabManager?.OnAppearView();
        }

        public override void OnDisappearView()
        {
            DashboardTabManager?.OnDisappearView();
        }

        /// <summary>
        /// Only request code 7 restarts location updates; other codes are ignored. Because this is
        /// async void, callers cannot await it.
        /// </summary>
        public override async void OnActivityResult(int requestCode, int resultCode, Dictionary<string, object> data = null)
        {
            // location request code
            if (requestCode == 7)
            {
                // receive gps on
                await LocationUpdateChanged.StartLocationUpdateWhenEnableGps();
            }
        }
        #endregion
    }
}
