// Stand-in for Xamarin.Forms: pages, their appearing/disappearing life cycle and dialogs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public partial class Page : VisualElement
    {
        public const string AlertSignalName = "Xamarin.SendAlert";
        public const string BusySetSignalName = "Xamarin.BusySet";

        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(Page), null);
        public static readonly BindableProperty IconImageSourceProperty = BindableProperty.Create(nameof(IconImageSource), typeof(ImageSource), typeof(Page), null);
        public static readonly BindableProperty PaddingProperty = BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(Page), default(Thickness));
        /// <summary>
        /// This stub sends the busy message on every change, even before the page has appeared,
        /// whereas Xamarin.Forms sends it on a change only while the page has appeared.
        /// </summary>
        public static readonly BindableProperty IsBusyProperty = BindableProperty.Create(nameof(IsBusy), typeof(bool), typeof(Page), false,
            propertyChanged: (b, o, n) => MessagingCenter.Send((Page)b, BusySetSignalName, (bool)n));

        bool hasAppeared;

        public Page()
        {
            ToolbarItems = LogicalChildCollection<ToolbarItem>();
        }

        public event EventHandler Appearing;
        public event EventHandler Disappearing;

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public ImageSource IconImageSource
        {
            get => (ImageSource)GetValue(IconImageSourceProperty);
            set => SetValue(IconImageSourceProperty, value);
        }

        public Thickness Padding
        {
            get => (Thickness)GetValue(PaddingProperty);
            set => SetValue(PaddingProperty, value);
        }

        public bool IsBusy
        {
            get => (bool)GetValue(IsBusyProperty);
            set => SetValue(IsBusyProperty, value);
        }

        public IList<ToolbarItem> ToolbarItems { get; }

        internal bool HasAppeared => hasAppeared;

        protected virtual void OnAppearing()
        {
        }

        protected virtual void OnDisappearing()
        {
        }

        protected virtual bool OnBackButtonPressed()
        {
            var current = (this as IPageContainer<Page>)?.CurrentPage;
            return current != null && current != this && current.SendBackButtonPressed();
        }

        public bool SendBackButtonPressed() => OnBackButtonPressed();

        public void SendAppearing()
        {
            if (hasAppeared)
                return;
            hasAppeared = true;
            if (IsBusy)
                MessagingCenter.Send(this, BusySetSignalName, true);
            OnAppearing();
            Appearing?.Invoke(this, EventArgs.Empty);
            (FindApplication() ?? Application.Current)?.OnPageAppearing(this);
            (this as IPageContainer<Page>)?.CurrentPage?.SendAppearing();
            // Lays the page out at the host's screen size each time it appears; Xamarin.Forms does
            // no layout in SendAppearing and leaves sizing to the platform renderer.
            LayOut(new Rectangle(0, 0, PlatformHost.ScreenSize.Width, PlatformHost.ScreenSize.Height));
        }

        public void SendDisappearing()
        {
            if (!hasAppeared)
                return;
            (this as IPageContainer<Page>)?.CurrentPage?.SendDisappearing();
            hasAppeared = false;
            if (IsBusy)
                MessagingCenter.Send(this, BusySetSignalName, false);
            OnDisappearing();
            Disappearing?.Invoke(this, EventArgs.Empty);
            (FindApplication() ?? Application.Current)?.OnPageDisappearing(this);
        }

        Application FindApplication()
        {
            for (Element e = this; e != null; e = e.Parent)
            {
                if (e is Application app)
                    return app;
            }
            return null;
        }

        public Task DisplayAlert(string title, string message, string cancel) => DisplayAlert(title, message, null, cancel);

        public Task<bool> DisplayAlert(string title, string message, string accept, string cancel)
        {
            var args = new AlertArguments(title, message, accept, cancel);
            MessagingCenter.Send(this, AlertSignalName, args);
            return args.Result.Task;
        }

        /// <summary>
        /// Empty in this stub, unlike Xamarin.Forms, where it reruns the page's layout at its
        /// current size.
        /// </summary>
        public void ForceLayout()
        {
        }
    }

    public interface IPageContainer<out T> where T : Page
    {
        T CurrentPage { get; }
    }

    [ContentProperty(nameof(Content))]
    public class ContentPage : Page
    {
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(ContentPage), null,
            propertyChanged: (b, o, n) => ((Element)b).ReplaceChild((Element)o, (Element)n));

        public View Content
        {
            get => (View)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }
    }

    public class ToolbarItem : MenuItem
    {
        public ToolbarItemOrder Order { get; set; }
        public int Priority { get; set; }
    }

    public enum ToolbarItemOrder
    {
        Default,
        Primary,
        Secondary
    }

    public class MenuItem : Element
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(MenuItem), null);
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(System.Windows.Input.ICommand), typeof(MenuItem), null);
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(MenuItem), null);
        public static readonly BindableProperty IconImageSourceProperty = BindableProperty.Create(nameof(IconImageSource), typeof(ImageSource), typeof(MenuItem), null);

        public event EventHandler Clicked;

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public System.Windows.Input.ICommand Command
        {
            get => (System.Windows.Input.ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        public ImageSource IconImageSource
        {
            get => (ImageSource)GetValue(IconImageSourceProperty);
            set => SetValue(IconImageSourceProperty, value);
        }
    }
}

namespace Xamarin.Forms.Internals
{
    public class AlertArguments
    {
        public AlertArguments(string title, string message, string accept, string cancel)
        {
            Title = title;
            Message = message;
            Accept = accept;
            Cancel = cancel;
        }

        public string Title { get; }
        public string Message { get; }
        public string Accept { get; }
        public string Cancel { get; }
        public TaskCompletionSource<bool> Result { get; } = new TaskCompletionSource<bool>();

        public void SetResult(bool result) => Result.TrySetResult(result);
    }
}
