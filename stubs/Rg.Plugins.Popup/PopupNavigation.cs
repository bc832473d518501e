// Stand-in for Rg.Plugins.Popup: the stack of popups shown over the current page.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Contracts
{
    public interface IPopupNavigation
    {
        IReadOnlyList<PopupPage> PopupStack { get; }

        Task PushAsync(PopupPage page, bool animate = true);

        Task PopAsync(bool animate = true);

        Task PopAllAsync(bool animate = true);

        Task RemovePageAsync(PopupPage page, bool animate = true);
    }
}

namespace Rg.Plugins.Popup.Services
{
    public static class PopupNavigation
    {
        public static IPopupNavigation Instance { get; } = new PopupNavigationImpl();

        private sealed class PopupNavigationImpl : IPopupNavigation
        {
            private readonly List<PopupPage> _stack = new List<PopupPage>();

            public IReadOnlyList<PopupPage> PopupStack
            {
                get
                {
                    lock (_stack)
                    {
                        return _stack.ToArray();
                    }
                }
            }

            public Task PushAsync(PopupPage page, bool animate = true) => AsTask(() =>
            {
                if (page == null)
                {
                    throw new ArgumentNullException(nameof(page));
                }
                lock (_stack)
                {
                    if (_stack.Contains(page))
                    {
                        throw new InvalidOperationException("The page has been pushed already. Pop or remove the page before to push it again");
                    }
                    _stack.Add(page);
                }
                // Nothing is put on screen: the page only gets the application as its parent and
                // its appearing event, whereas Rg.Plugins.Popup shows it above the current page
                // through a platform popup and plays its animation.
                page.Parent = Application.Current;
                page.SendAppearing();
            });

            public Task PopAsync(bool animate = true)
            {
                PopupPage page;
                lock (_stack)
                {
                    page = _stack.LastOrDefault();
                }
                return page == null
                    ? Task.FromException(new IndexOutOfRangeException("No Page in PopupStack"))
                    : RemovePageAsync(page, animate);
            }

            public async Task PopAllAsync(bool animate = true)
            {
                PopupPage[] pages;
                lock (_stack)
                {
                    pages = _stack.ToArray();
                }
                if (pages.Length == 0)
                {
                    throw new IndexOutOfRangeException("No Page in PopupStack");
                }
                foreach (var page in pages.Reverse())
                {
                    await RemovePageAsync(page, animate);
                }
            }

            public Task RemovePageAsync(PopupPage page, bool animate = true) => AsTask(() =>
            {
                if (page == null)
                {
                    throw new ArgumentNullException(nameof(page));
                }
                lock (_stack)
                {
                    if (!_stack.Remove(page))
                    {
                        throw new InvalidOperationException("The page has not been pushed yet or has been removed already");
                    }
                }
                page.SendDisappearing();
                page.Parent = null;
            });

            /// <summary>Nothing is animated, so a push or removal is done at once; its failure comes back in the task, as from the real async method.</summary>
            private static Task AsTask(Action change)
            {
                try
                {
                    change();
                    return Task.CompletedTask;
                }
                catch (Exception ex)
                {
                    return Task.FromException(ex);
                }
            }
        }
    }
}
