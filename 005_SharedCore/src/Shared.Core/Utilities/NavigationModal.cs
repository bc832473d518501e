/*
 * Pushes and pops modal pages on the current main page's navigation. It does nothing when there is
 * no main page or, for Show, when the page is null.
 */
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Shared.Core.Utilities
{
    /// <summary>Modal pages over the application's main page.</summary>
    public static class NavigationModal
    {
        private static INavigation Navigation => Application.Current?.MainPage?.Navigation;

        public static async Task Show(Page page, bool animated = true)
        {
            if (Navigation == null || page == null)
            {
                return;
            }

            await Navigation.PushModalAsync(page, animated);
        }

        public static async Task DismissAsync(bool animated = true)
        {
            // Pops only when a modal is open, so calling it with an empty modal stack does
            // nothing.
            if (Navigation?.ModalStack.Any() == true)
            {
                await Navigation.PopModalAsync(animated);
            }
        }
    }
}
