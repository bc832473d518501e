/*
 * Shows either the hosted content or an overlay in GridAlertName, depending on the bindable State:
 * a spinner, an empty view or an error view with retry. A State change goes through
 * OnPropertyChanged to UpdateState, which sets IsVisibleAlert and renders the matching overlay.
 * The IsVisibleAlert change then toggles which of ContentViewName and GridAlertName is visible.
 * Later changes to ErrorAlert or ErrorRetryCommand are copied into an ErrorView already on screen
 * rather than rebuilding it.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Core.Widget
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WaitLayout : Grid, INotifyPropertyChanged
    {
        public WaitLayout()
        {
            // This must run before anything else because UpdateState and OnPropertyChanged reach
            // the named XAML elements.
            InitializeComponent();
            // The text is set before UpdateState so any error view built from here on carries it.
            ErrorAlert = Strings.ErrorViewDescription;
            // A property left at its default value raises no change, so the first render is done
            // by hand. With the default State of None, this shows the no-result overlay.
            UpdateState(State);
        }

        public static readonly BindableProperty StateProperty =
            BindableProperty.Create("State", typeof(WaitViewState), typeof(WaitLayout), WaitViewState.None, BindingMode.TwoWay);

        public static readonly BindableProperty ErrorAlertProperty =
            BindableProperty.Create("ErrorAlert", typeof(string), typeof(WaitLayout), string.Empty, BindingMode.TwoWay);

        public static readonly BindableProperty EmptyProperty =
            BindableProperty.Create("Empty", typeof(View), typeof(WaitLayout), null, BindingMode.TwoWay);

        public static readonly BindableProperty ErrorRetryCommandProperty =
            BindableProperty.Create("ErrorRetryCommand", typeof(ICommand), typeof(WaitLayout), null, BindingMode.TwoWay);

        public static readonly BindableProperty IsVisibleAlertProperty =
            BindableProperty.Create("IsVisibleAlert", typeof(bool), typeof(WaitLayout), null, BindingMode.TwoWay);

        public event PropertyChangedEventHandler PropertyChanged;

        public WaitViewState State
        {
            get => (WaitViewState) GetValue(StateProperty);
            set => SetValue(StateProperty, value);
        }

        public ICommand ErrorRetryCommand
        {
            get => (ICommand) GetValue(ErrorRetryCommandProperty);
            set => SetValue(ErrorRetryCommandProperty, value);
        }

        public string ErrorAlert
        {
            get => (string)GetValue(ErrorAlertProperty);
            set => SetValue(ErrorAlertProperty, value);
        }

        public View Empty
        {
            get => (View)GetValue(EmptyProperty);
            set => SetValue(EmptyProperty, value);
        }

        public bool IsVisibleAlert
        {
            get => (bool)GetValue(IsVisibleAlertProperty);
            set => SetValue(IsVisibleAlertProperty, value);
        }

        public void ShowWaitView()
        {
            var stackLayout = new StackLayout
            {
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill,
                BackgroundColor = Color.White,
                Padding = 0,
                Spacing = 0,
                Margin = 0,
                Children =
                {
                    new ActivityIndicator
                    {
                        HeightRequest = 40, 
                        IsRunning = true, 
                        WidthRequest = 40, 
                        Color = Colors.Primary,
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        HorizontalOptions = LayoutOptions.CenterAndExpand
                    }
                }
            };
            // The overlay built here fills the layout and centres the indicator with expanding
            // options.
            RenderWrapView(stackLayout);
        }

        /// <summary>
        /// Each render clears GridAlertName and adds the single given view, so the earlier overlay
        /// is dropped. Both the view and this layout are forced to fill.
        /// </summary>
        void RenderWrapView(View view)
        {
            view.VerticalOptions = LayoutOptions.Fill;
            view.HorizontalOptions = LayoutOptions.Fill;
            VerticalOptions = LayoutOptions.Fill;
            HorizontalOptions = LayoutOptions.Fill;
            GridAlertName.Children.Clear();
            GridAlertName.Children.Add(view);
        }

        public void ShowNoResultView()
        {
            // The caller's Empty view is reused when set; otherwise a new NoResult is created on
            // each call.
            RenderWrapView(Empty ?? new NoResult());
        }

        public void ShowErrorView()
        {
            // The retry command and text are taken at build time. OnPropertyChanged patches them
            // if they change later.
            RenderWrapView(new ErrorView {Description = ErrorAlert, Command = ErrorRetryCommand});
        }

        /// <summary>
        /// Anything assigned here stays hidden while the overlay is visible.
        /// </summary>
        public View ContentView
        {
            get => ContentViewName.Content;
            set => ContentViewName.Content = value;
        }

        private void UpdateState(WaitViewState state)
        {
            // Success is the only state that hides the overlay. The early return leaves the old
            // overlay child in place but hidden; for example, going from Wait to Success keeps the
            // spinner in GridAlertName.
            IsVisibleAlert = state != WaitViewState.Success;
            if (!IsVisibleAlert)
            {
                return;
            }
            switch (state)
            {
                case WaitViewState.Error:
                    ShowErrorView();
                    break;
                case WaitViewState.NoResult:
                    ShowNoResultView();
                    break;
                case WaitViewState.Wait:
                    ShowWaitView();
                    break;
                // None and any other unlisted value fall back to the no-result view.
                default:
                    ShowNoResultView();
                    break;
            }
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // The event is raised for every property, not just the bindable ones declared here.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            if (propertyName == StateProperty.PropertyName)
            {
                UpdateState(State);
            }
            else if (propertyName == IsVisibleAlertProperty.PropertyName)
            {
                // The content and the overlay are always set to opposite visibility.
                ContentViewName.IsVisible = !IsVisibleAlert;
                GridAlertName.IsVisible = IsVisibleAlert;
            }
            else if (propertyName == ErrorRetryCommandProperty.PropertyName)
            {
                // Only the first overlay child is checked. If it is not an ErrorView, the new
                // command waits until ShowErrorView builds one.
                if (GridAlertName.Children.Count <= 0) return;
                if (GridAlertName.Children[0] is ErrorView errorView)
                {
                    errorView.Command = ErrorRetryCommand;
                }
            }
            else if (propertyName == ErrorAlertProperty.PropertyName)
            {
                // This follows the same rule as the command branch, applied to the error text.
                if (GridAlertName.Children.Count <= 0) return;
                if (GridAlertName.Children[0] is ErrorView errorView)
                {
                    errorView.Description = ErrorAlert;
                }
            }
        }
    }
}
