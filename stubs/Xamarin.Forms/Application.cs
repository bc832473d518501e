// Stand-in for Xamarin.Forms: the application, its main page, modal stack and life cycle.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Forms
{
    public class Application : Element
    {
        static Application current;

        readonly List<Page> modalStack = new List<Page>();
        Page mainPage;
        bool running;

        public Application()
        {
            Current = this;
        }

        public static Application Current
        {
            get => current;
            set => current = value;
        }

        public event EventHandler<Page> PageAppearing;
        public event EventHandler<Page> PageDisappearing;

        /// <summary>
        /// This is a plain in-memory dictionary that is never loaded or saved. The library restores
        /// Properties from device storage and persists them through SavePropertiesAsync.
        /// </summary>
        public IDictionary<string, object> Properties { get; } = new Dictionary<string, object>();

        public IReadOnlyList<Page> ModalStack => modalStack;

        public Page MainPage
        {
            get => mainPage;
            set
            {
                if (value == null)
                    throw new ArgumentNullException(nameof(value));
                if (mainPage == value)
                    return;
                var old = mainPage;
                foreach (var modal in modalStack.ToList())
                {
                    modal.SendDisappearing();
                    RemoveLogicalChild(modal);
                }
                modalStack.Clear();
                if (old != null)
                {
                    old.SendDisappearing();
                    RemoveLogicalChild(old);
                }
                mainPage = value;
                AddLogicalChild(value);
                OnPropertyChanged();
                if (running)
                    value.SendAppearing();
            }
        }

        public ResourceDictionary Resources
        {
            get => GetOrCreateResources();
            set => SetResources(value);
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnSleep()
        {
        }

        protected virtual void OnResume()
        {
        }

        public void SendStart()
        {
            running = true;
            OnStart();
            TopPage?.SendAppearing();
        }

        internal Page TopPage => modalStack.Count > 0 ? modalStack[modalStack.Count - 1] : mainPage;

        internal void OnPageAppearing(Page page) => PageAppearing?.Invoke(this, page);

        internal void OnPageDisappearing(Page page) => PageDisappearing?.Invoke(this, page);

        internal Task PushModal(Page page)
        {
            if (page == null)
                throw new ArgumentNullException(nameof(page));
            if (running)
                TopPage?.SendDisappearing();
            modalStack.Add(page);
            AddLogicalChild(page);
            if (running)
                page.SendAppearing();
            // The task completes at once with no platform transition, unlike the library's modal
            // push, which finishes after the page is shown.
            return Task.CompletedTask;
        }

        internal Task<Page> PopModal()
        {
            if (modalStack.Count == 0)
                throw new InvalidOperationException("PopModalAsync failed because the ModalStack is empty.");
            var page = modalStack[modalStack.Count - 1];
            page.SendDisappearing();
            modalStack.RemoveAt(modalStack.Count - 1);
            RemoveLogicalChild(page);
            if (running)
                TopPage?.SendAppearing();
            return Task.FromResult(page);
        }
    }
}

namespace Xamarin.Forms.Internals
{
    public static class PlatformHost
    {
        // The screen that a shown page fills, in device-independent units (Essentials' DeviceDisplay gives it in pixels).
        public static Size ScreenSize { get; } = new Size(360, 640);

        public static Page VisiblePage
        {
            get
            {
                var page = Application.Current?.TopPage;
                while (page is IPageContainer<Page> container && container.CurrentPage != null)
                    page = container.CurrentPage;
                return page;
            }
        }

        public static bool SendBackButtonPressed()
        {
            var app = Application.Current;
            var top = app?.TopPage;
            if (top == null)
                return false;
            if (top.SendBackButtonPressed())
                return true;
            if (app.ModalStack.Count == 0)
                return false;
            app.PopModal();
            return true;
        }
    }
}
