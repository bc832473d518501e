/*
 * Hosts a view supplied through FormContent inside a modal page, copies Title into a label, and
 * wires CloseCommand to a tap on the cancel layout. The first OnAppearing runs OnCreateView, and
 * later appearances run OnAppearView. Those lifecycle calls, along with disappear, sleep and
 * resume, are forwarded to the ViewModel read from BindingContext.
 */
using System.Windows.Input;
using Newtonsoft.Json;
using Shared.Core.Interface;
using Shared.Core.MVVM;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace Shared.Core.Widget
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LfModalPage : ContentPage, ILifecycleView, IOnCreateView, IOnAppearView, IOnDisappearView, IAppLifeCycle
    {
        public static readonly BindableProperty FormContentProperty =
         BindableProperty.Create("FormContent", typeof(View), typeof(LfModalPage), default(View));

        public static readonly BindableProperty CloseCommandProperty =
         BindableProperty.Create("CloseCommand", typeof(ICommand), typeof(LfModalPage), default(ICommand));

        /// <summary>
        /// Set once creation has run, so that later appearances take the OnAppearView path instead.
        /// </summary>
        private bool _isStart;

        public LfModalPage()
        {
            InitializeComponent();
            // This virtual call runs in the base constructor, so a subclass override executes
            // before that subclass's own constructor body and field initializers.
            On<iOS>().SetUseSafeArea(IsUseSafeArea());
        }

        protected virtual bool IsUseSafeArea()
        {
            return true;
        }

        public View FormContent
        {
            get => (View) GetValue(FormContentProperty);
            set => SetValue(FormContentProperty, value);
        }

        public ICommand CloseCommand
        {
            get => (ICommand) GetValue(CloseCommandProperty);
            set => SetValue(CloseCommandProperty, value);
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == FormContentProperty.PropertyName)
            {
                // Each watched property is copied by hand into its named XAML element when it
                // changes.
                ContentViewName.Content = FormContent;
            }
            else if (propertyName == TitleProperty.PropertyName)
            {
                LabelName.Text = Title;
            }
            else if (propertyName == CloseCommandProperty.PropertyName)
            {
                // Clearing first leaves exactly one recognizer, so replacing CloseCommand does not
                // leave the old command firing too.
                CancelStackLayoutName.GestureRecognizers.Clear();

                CancelStackLayoutName.GestureRecognizers.Add(new TapGestureRecognizer
                {
                    Command = CloseCommand
                });
            }
        }

        private async void TapGestureRecognizer_OnTapped(object sender, System.EventArgs e)
        {
            await Navigation.PopModalAsync();
        }

        protected override  void OnAppearing()
        {
            base.OnAppearing();
            // For example, the first appearance runs only OnCreateView and returns, and the second
            // appearance runs OnAppearView.
            if (!_isStart)
            {
                _isStart = true;
                 OnCreateView();
                return;
            }

            OnAppearView();
        }

        public virtual void OnCreateView()
        {
            // Setting the flag here too means a direct call made before the page appears sends the
            // first OnAppearing straight to OnAppearView.
            _isStart = true;
            ViewModel?.OnCreateView();
        }

        public virtual void OnAppearView()
        {
            ViewModel?.OnAppearView();
        }

        public virtual void OnDisappearView()
        {
            ViewModel?.OnDisappearView();
        }

        public virtual void OnResume()
        {
            ViewModel?.OnResume();
        }

        public virtual void OnSleep()
        {
            ViewModel?.OnSleep();
        }

        public ViewModel ViewModel
        {
            get
            {
                if (BindingContext != null)
                {
                    // A BindingContext of another type throws here, while a null context returns
                    // null so the forwarding methods do nothing.
                    if (!(BindingContext is ViewModel)) throw new System.ArgumentException("View model không phải là Shared.Core.MVVM.ViewModel: " + BindingContext.GetType());
                    return BindingContext as ViewModel;
                }

                return null;
            }
            set => BindingContext = value;
        }
    }
}
