/*
 * Hosts a web view together with a busy indicator and an error view, and switches between them as
 * pages load. A change to the Source bindable property is copied into the web view. The navigation
 * handlers hide the busy indicator, and they show the error view when there is no connection or a
 * load fails.
 */
using System.ComponentModel;
using System.Windows.Input;
using Shared.Core.Log;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Core.Widget
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WaitWebView : StackLayout, INotifyPropertyChanged
    {
        /// <summary>
        /// Hides the inherited event, so handlers attached through a WaitWebView reference get this
        /// one, which is raised in OnPropertyChanged after the base notification.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The error alert property.
        /// </summary>
        public static readonly BindableProperty ErrorAlertProperty =
            BindableProperty.Create(nameof(ErrorAlert), typeof(string), typeof(WaitWebView), propertyChanged: null,
                defaultValue: string.Empty, defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// The source property.
        /// </summary> 
        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create(nameof(Source), typeof(string), typeof(WaitWebView), propertyChanged: null,
                defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// The error retry command property.
        /// </summary>
        public static readonly BindableProperty ErrorRetryCommandProperty =
            BindableProperty.Create(nameof(ErrorRetryCommand), typeof(ICommand), typeof(WaitWebView),
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty IsVisibleAlertProperty =
            BindableProperty.Create(nameof(IsVisibleAlert), typeof(bool), typeof(WaitWebView),
                defaultBindingMode: BindingMode.OneWay);

        public WaitWebView()
        {
            InitializeComponent();
        }

        public ICommand ErrorRetryCommand
        {
            get => (ICommand) GetValue(ErrorRetryCommandProperty);
            set => SetValue(ErrorRetryCommandProperty, value);
        }

        public string ErrorAlert
        {
            get => (string) GetValue(ErrorAlertProperty);
            set => SetValue(ErrorAlertProperty, value);
        }

        public string Source
        {
            get => (string) GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }

        public bool IsVisibleAlert
        {
            get => (bool) GetValue(IsVisibleAlertProperty);
            set => SetValue(IsVisibleAlertProperty, value);
        }


        private void WebviewNavigating(object sender, WebNavigatingEventArgs e)
        {
            // When connected, navigation goes ahead untouched, and the handler for the finished
            // navigation later settles which view stays visible.
            if (Utils.IsNetConnected()) return;
            BusyIndicator.IsVisible = false;
            XErrorView.IsVisible = true;
            XWebView.IsVisible = false;
            // Cancelling stops the web view from trying the request while offline, so the error
            // view stays in place.
            e.Cancel = true;
        }

        private void WebviewNavigated(object sender, WebNavigatedEventArgs e)
        {
            Logger.Debug("WaitWebView Url", e.Url);
            BusyIndicator.IsVisible = false;
            // The busy indicator is hidden on every completed navigation, but only a result other
            // than Success swaps in the error view.
            if (e.Result == WebNavigationResult.Success) return;
            XErrorView.IsVisible = true;
            XWebView.IsVisible = false;
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

            // SourceProperty has no propertyChanged callback, so this check is what forwards a new
            // Source to the web view, where the string is turned into a URL source.
            if (propertyName == SourceProperty.PropertyName)
            {
                XWebView.Source = Source;
            }
        }
    }
}
