// Stand-in for Xamarin.Forms: navigation stacks and modal pages, with the appearing order of a phone.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public interface INavigation
    {
        IReadOnlyList<Page> NavigationStack { get; }
        IReadOnlyList<Page> ModalStack { get; }
        void InsertPageBefore(Page page, Page before);
        void RemovePage(Page page);
        Task PushAsync(Page page);
        Task PushAsync(Page page, bool animated);
        Task<Page> PopAsync();
        Task<Page> PopAsync(bool animated);
        Task PopToRootAsync();
        Task PopToRootAsync(bool animated);
        Task PushModalAsync(Page page);
        Task PushModalAsync(Page page, bool animated);
        Task<Page> PopModalAsync();
        Task<Page> PopModalAsync(bool animated);
    }

    public class NavigationPage : Page, IPageContainer<Page>
    {
        public static readonly BindableProperty HasNavigationBarProperty = BindableProperty.CreateAttached("HasNavigationBar", typeof(bool), typeof(NavigationPage), true);
        public static readonly BindableProperty HasBackButtonProperty = BindableProperty.CreateAttached("HasBackButton", typeof(bool), typeof(NavigationPage), true);
        public static readonly BindableProperty BackButtonTitleProperty = BindableProperty.CreateAttached("BackButtonTitle", typeof(string), typeof(NavigationPage), null);
        public static readonly BindableProperty BarBackgroundColorProperty = BindableProperty.Create(nameof(BarBackgroundColor), typeof(Color), typeof(NavigationPage), Color.Default);
        public static readonly BindableProperty BarTextColorProperty = BindableProperty.Create(nameof(BarTextColor), typeof(Color), typeof(NavigationPage), Color.Default);

        readonly List<Page> stack = new List<Page>();

        public NavigationPage()
        {
        }

        public NavigationPage(Page root)
        {
            stack.Add(root);
            AddLogicalChild(root);
        }

        public Page CurrentPage => stack.LastOrDefault();
        public Page RootPage => stack.FirstOrDefault();
        internal IReadOnlyList<Page> Stack => stack;

        public Color BarBackgroundColor
        {
            get => (Color)GetValue(BarBackgroundColorProperty);
            set => SetValue(BarBackgroundColorProperty, value);
        }

        public Color BarTextColor
        {
            get => (Color)GetValue(BarTextColorProperty);
            set => SetValue(BarTextColorProperty, value);
        }

        public static bool GetHasNavigationBar(BindableObject page) => (bool)page.GetValue(HasNavigationBarProperty);
        public static void SetHasNavigationBar(BindableObject page, bool value) => page.SetValue(HasNavigationBarProperty, value);
        public static void SetBackButtonTitle(BindableObject page, string value) => page.SetValue(BackButtonTitleProperty, value);
        public Task PushAsync(Page page) => PushAsync(page, true);

        /// <summary>
        /// The animated argument is ignored here and the returned task is already complete, because
        /// the stack changes synchronously; in Xamarin.Forms the push goes through the platform,
        /// which may animate the transition, and the task finishes once that is done.
        /// </summary>
        public Task PushAsync(Page page, bool animated)
        {
            if (page == null)
                throw new ArgumentNullException(nameof(page));
            if (stack.Contains(page))
                throw new InvalidOperationException("Page must not already be contained in the navigation stack");
            var old = CurrentPage;
            if (HasAppeared)
                old?.SendDisappearing();
            stack.Add(page);
            AddLogicalChild(page);
            OnPropertyChanged(nameof(CurrentPage));
            if (HasAppeared)
                page.SendAppearing();
            return Task.CompletedTask;
        }

        public Task<Page> PopAsync() => PopAsync(true);

        public Task<Page> PopAsync(bool animated)
        {
            if (stack.Count <= 1)
                return Task.FromResult<Page>(null);
            var page = CurrentPage;
            if (HasAppeared)
                page.SendDisappearing();
            stack.RemoveAt(stack.Count - 1);
            RemoveLogicalChild(page);
            OnPropertyChanged(nameof(CurrentPage));
            if (HasAppeared)
                CurrentPage.SendAppearing();
            return Task.FromResult(page);
        }

        public Task PopToRootAsync() => PopToRootAsync(true);

        public Task PopToRootAsync(bool animated)
        {
            if (stack.Count <= 1)
                return Task.CompletedTask;
            if (HasAppeared)
                CurrentPage.SendDisappearing();
            var removed = stack.Skip(1).ToList();
            stack.RemoveRange(1, stack.Count - 1);
            foreach (var page in removed)
                RemoveLogicalChild(page);
            OnPropertyChanged(nameof(CurrentPage));
            if (HasAppeared)
                RootPage.SendAppearing();
            return Task.CompletedTask;
        }

        internal void InsertPageBefore(Page page, Page before)
        {
            var index = stack.IndexOf(before);
            if (index < 0)
                throw new ArgumentException("before must be a Page within the navigation stack");
            if (stack.Contains(page))
                throw new ArgumentException("Cannot insert page which is already in the navigation stack");
            stack.Insert(index, page);
            AddLogicalChild(page);
        }

        internal void RemovePage(Page page)
        {
            if (page == CurrentPage)
            {
                PopAsync(false);
                return;
            }
            if (stack.Count <= 1 || !stack.Remove(page))
                throw new InvalidOperationException("Cannot remove root page when it is also the currently displayed page.");
            RemoveLogicalChild(page);
        }

        protected override bool OnBackButtonPressed()
        {
            if (CurrentPage != null && CurrentPage.SendBackButtonPressed())
                return true;
            if (stack.Count > 1)
            {
                PopAsync();
                return true;
            }
            return false;
        }
    }
}

namespace Xamarin.Forms.Internals
{
    public class NavigationProxy : INavigation
    {
        static readonly IReadOnlyList<Page> Empty = new Page[0];
        readonly Element owner;

        public NavigationProxy(Element owner)
        {
            this.owner = owner;
        }

        NavigationPage FindNavigationPage()
        {
            if (owner is NavigationPage self)
                return self;
            for (var e = owner; e != null; e = e.Parent)
            {
                if (e.Parent is NavigationPage nav)
                    return nav;
            }
            return null;
        }

        NavigationPage Required()
        {
            return FindNavigationPage()
                ?? throw new InvalidOperationException("PushAsync is not supported globally on Android, please use a NavigationPage.");
        }

        static Application App => Application.Current ?? throw new InvalidOperationException("No Application is running.");

        public IReadOnlyList<Page> NavigationStack => FindNavigationPage()?.Stack ?? Empty;

        public IReadOnlyList<Page> ModalStack => Application.Current?.ModalStack ?? Empty;

        public void InsertPageBefore(Page page, Page before) => Required().InsertPageBefore(page, before);

        public void RemovePage(Page page) => Required().RemovePage(page);

        public Task PushAsync(Page page) => Required().PushAsync(page, true);

        public Task PushAsync(Page page, bool animated) => Required().PushAsync(page, animated);

        public Task<Page> PopAsync() => Required().PopAsync(true);

        public Task<Page> PopAsync(bool animated) => Required().PopAsync(animated);

        public Task PopToRootAsync() => Required().PopToRootAsync(true);

        public Task PopToRootAsync(bool animated) => Required().PopToRootAsync(animated);

        public Task PushModalAsync(Page page) => App.PushModal(page);

        /// <summary>
        /// The animated argument is ignored here, as in the other modal overload that takes it,
        /// whereas Xamarin.Forms passes it on to the platform for the modal transition.
        /// </summary>
        public Task PushModalAsync(Page page, bool animated) => App.PushModal(page);

        public Task<Page> PopModalAsync() => App.PopModal();

        public Task<Page> PopModalAsync(bool animated) => App.PopModal();
    }
}
