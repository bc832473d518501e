/*
 * Contract for a home page view model: a settable header, and showing itself on a MainGrid with an
 * optional loaded callback.
 */
using System;

namespace Shared.Business.Components.Home.Main
{
    public interface IPageViewModel
    {
        HeaderHomeViewModel Header { get; set; }

        void ShowView(MainGrid grid, Action<MainViewModel> onLoadedView = null);
    }
}
