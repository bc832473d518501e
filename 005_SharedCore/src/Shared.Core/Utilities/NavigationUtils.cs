using System;
using System.Threading.Tasks;
using Shared.Business.Utilities;
using Shared.Core.Extender;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Shared.Core.Utilities
{
    public static class NavigationUtils
    {
        /// <summary>Whether the page the user sees is of the given type.</summary>
        public static bool IsTop(Type pageType) => PageUtils.GetTopPage()?.GetType() == pageType;

        /// <summary>Opens the page unless a page of its type is already on top.</summary>
        public static async void NextOnly(Page page)
        {
            var navigation = Application.Current?.MainPage?.Navigation;
            if (page == null || navigation == null || IsTop(page.GetType()))
            {
                return;
            }
            await navigation.PushAsync(page);
        }

        public static void RemovePreviousPage() => PageUtils.RemovePreviousPage();
    }

    public static class NetworkAccessUtils
    {
        public static bool IsConnected() => Connectivity.NetworkAccess.IsConnected();
    }
}
