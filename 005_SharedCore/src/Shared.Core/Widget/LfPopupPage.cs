using System;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Shared.Core.MVVM;

namespace Shared.Core.Widget
{
    /// <summary>A popup page, and the app's helpers over the popup stack.</summary>
    public class LfPopupPage : PopupPage
    {
        private bool _isCreated;

        /// <summary>Drives its view model's lifecycle as a page does: created on the first appearing, then appearing again.</summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (!(BindingContext is ViewModel viewModel))
            {
                return;
            }

            if (_isCreated)
            {
                viewModel.OnAppearView();
                return;
            }

            _isCreated = true;
            viewModel.Id = Id;
            viewModel.Navigation = Navigation;
            viewModel.OnCreateView();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            (BindingContext as ViewModel)?.OnDisappearView();
        }

        public static Task Show(PopupPage page)
        {
            return ShowAsync(page);
        }

        public static async Task ShowAsync(PopupPage page)
        {
            if (page == null)
            {
                return;
            }

            await PopupNavigation.Instance.PushAsync(page);
        }

        /// <summary>Opens the next popup over the ones shown.</summary>
        public static Task Next(PopupPage page)
        {
            return ShowAsync(page);
        }

        /// <summary>Shows the page unless the popup with the given id is still shown; returns the id of the page shown.</summary>
        public static async Task<Guid?> ShowOnly(PopupPage page, Guid? shownId)
        {
            if (shownId.HasValue && PopupNavigation.Instance.PopupStack.Any(p => p.Id == shownId.Value))
            {
                return shownId;
            }

            await ShowAsync(page);
            return page.Id;
        }

        /// <summary>Shows the page unless a popup of its type is already shown.</summary>
        public static async Task ShowOnlyAsync(PopupPage page)
        {
            if (page == null || PopupNavigation.Instance.PopupStack.Any(p => p.GetType() == page.GetType()))
            {
                return;
            }

            await ShowAsync(page);
        }

        public static bool IsShowing(PopupPage page)
        {
            return page != null && PopupNavigation.Instance.PopupStack.Contains(page);
        }

        /// <summary>Whether the popup with this id (its view model's Id) is shown.</summary>
        public static bool IsShowing(Guid id)
        {
            return PopupNavigation.Instance.PopupStack.Any(p => p.Id == id);
        }

        public static async Task DismissAsync()
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync();
            }
        }

        public static async void Dismiss()
        {
            await DismissAsync();
        }

        public static async Task DismissAll()
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAllAsync();
            }
        }

        public Task DismissThis()
        {
            return IsShowing(this) ? PopupNavigation.Instance.RemovePageAsync(this) : Task.CompletedTask;
        }
    }
}
