using System;
using System.Linq;
using Xamarin.Forms;

namespace Shared.Business.Utilities
{
    /// <summary>The pages of the main page's navigation stack and of the modal stack.</summary>
    public static class PageUtils
    {
        private static INavigation Navigation => Application.Current?.MainPage?.Navigation;

        /// <summary>The page the user sees: the top modal page, else the top page of the main page's navigation stack.</summary>
        public static Page GetTopPage()
        {
            var main = Application.Current?.MainPage;
            if (main == null)
            {
                return null;
            }

            var top = main.Navigation.ModalStack.LastOrDefault() ?? main.Navigation.NavigationStack.LastOrDefault() ?? main;
            return top is NavigationPage navigationPage && navigationPage.CurrentPage != null ? navigationPage.CurrentPage : top;
        }

        /// <summary>Removes the page under the top page of the navigation stack.</summary>
        public static void RemovePreviousPage()
        {
            var stack = Navigation?.NavigationStack;
            if (stack == null || stack.Count < 2)
            {
                return;
            }
            Navigation.RemovePage(stack[stack.Count - 2]);
        }

        /// <summary>Removes every page between the page of the given id and the top page.</summary>
        public static void RemoveCenterPage(Guid id)
        {
            var stack = Navigation?.NavigationStack?.ToList();
            var index = IndexOf(id);
            if (stack == null || index < 0)
            {
                return;
            }
            foreach (var page in stack.Skip(index + 1).Take(stack.Count - index - 2))
            {
                Navigation.RemovePage(page);
            }
        }

        /// <summary>Goes back to the page of the given id, closing the pages above it.</summary>
        public static async void GoToPage(Guid id)
        {
            var index = IndexOf(id);
            if (index < 0)
            {
                return;
            }
            while (Navigation.ModalStack.Count > 0)
            {
                await Navigation.PopModalAsync();
            }
            var stack = Navigation.NavigationStack.ToList();
            foreach (var page in stack.Skip(index + 1).Take(stack.Count - index - 2))
            {
                Navigation.RemovePage(page);
            }
            if (Navigation.NavigationStack.Count > index + 1)
            {
                await Navigation.PopAsync();
            }
        }

        private static int IndexOf(Guid id)
        {
            var stack = Navigation?.NavigationStack;
            if (stack == null)
            {
                return -1;
            }
            for (var i = 0; i < stack.Count; i++)
            {
                if (stack[i].Id == id || (stack[i].BindingContext is Shared.Core.MVVM.ViewModel viewModel && viewModel.Id == id))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
