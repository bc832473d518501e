// Stand-in for Xamarin.Forms: WebView keeps its source; its navigation events are there for the pages' handlers.
using System;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public abstract class WebViewSource : BindableObject
    {
        /// <summary>
        /// Both conversions give null for a null Uri or string, while Xamarin.Forms instead returns
        /// a UrlWebViewSource whose Url is null.
        /// </summary>
        public static implicit operator WebViewSource(Uri url) => url == null ? null : new UrlWebViewSource { Url = url.AbsoluteUri };

        public static implicit operator WebViewSource(string url) => url == null ? null : new UrlWebViewSource { Url = url };
    }

    public class UrlWebViewSource : WebViewSource
    {
        public static readonly BindableProperty UrlProperty = BindableProperty.Create(nameof(Url), typeof(string), typeof(UrlWebViewSource), null);

        public string Url
        {
            get => (string)GetValue(UrlProperty);
            set => SetValue(UrlProperty, value);
        }
    }

    public enum WebNavigationEvent
    {
        Back = 1,
        Forward = 2,
        NewPage = 3,
        Refresh = 4
    }

    public enum WebNavigationResult
    {
        Success = 1,
        Cancel = 2,
        Timeout = 3,
        Failure = 4
    }

    public class WebNavigationEventArgs : EventArgs
    {
        protected WebNavigationEventArgs(WebNavigationEvent navigationEvent, WebViewSource source, string url)
        {
            NavigationEvent = navigationEvent;
            Source = source;
            Url = url;
        }

        public WebNavigationEvent NavigationEvent { get; }
        public WebViewSource Source { get; }
        public string Url { get; }
    }

    public class WebNavigatingEventArgs : WebNavigationEventArgs
    {
        public WebNavigatingEventArgs(WebNavigationEvent navigationEvent, WebViewSource source, string url) : base(navigationEvent, source, url)
        {
        }

        public bool Cancel { get; set; }
    }

    public class WebNavigatedEventArgs : WebNavigationEventArgs
    {
        public WebNavigatedEventArgs(WebNavigationEvent navigationEvent, WebViewSource source, string url, WebNavigationResult result)
            : base(navigationEvent, source, url)
        {
            Result = result;
        }

        public WebNavigationResult Result { get; }
    }

    public class WebView : View
    {
        /// <summary>
        /// Created with no change callbacks, so a newly set source is not given the view's
        /// BindingContext, unlike Xamarin.Forms, which passes it on.
        /// </summary>
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(WebViewSource), typeof(WebView), null);

        public event EventHandler<WebNavigatingEventArgs> Navigating;
        public event EventHandler<WebNavigatedEventArgs> Navigated;
        public event EventHandler<EvalRequested> EvalRequested;
        public event EventHandler ReloadRequested;
        public event EventHandler GoBackRequested;
        public event EventHandler GoForwardRequested;

        public WebViewSource Source
        {
            get => (WebViewSource)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }

        public void GoBack() => GoBackRequested?.Invoke(this, EventArgs.Empty);

        public void Reload() => ReloadRequested?.Invoke(this, EventArgs.Empty);
    }
}

namespace Xamarin.Forms.Internals
{
    public class EvalRequested : EventArgs
    {
    }
}
