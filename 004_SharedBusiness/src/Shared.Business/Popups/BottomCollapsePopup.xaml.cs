/*
 * A bottom-anchored popup page that shows caller-supplied content under a title label and closes
 * itself when tapped. Bindable properties for the content, a close command and vertical placement
 * are copied onto named XAML elements from OnPropertyChanged, which also re-raises PropertyChanged
 * through the page's own event. A tap dismisses the popup first and then runs the close command if
 * that command allows it.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using Shared.Business.Resources;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.CommunityToolkit.UI.Views.Options;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BottomCollapsePopup : LfPopupPage, INotifyPropertyChanged
    {
        /// <summary>
        /// Hides the inherited event; OnPropertyChanged raises it for every property change,
        /// including changes to base page properties.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;

        public static readonly BindableProperty FormContentProperty =
            BindableProperty.Create(nameof(FormContent), typeof(View), typeof(BottomPopupPage),
                propertyChanged: null, defaultValue: null, defaultBindingMode: BindingMode.OneWay);

        public View FormContent
        {
            get => (View) GetValue(FormContentProperty);
            set => SetValue(FormContentProperty, value);
        }

        public static readonly BindableProperty CloseCommandProperty =
            BindableProperty.Create(nameof(CloseCommand), typeof(ICommand), typeof(BottomPopupPage),
                propertyChanged: null, defaultValue: null, defaultBindingMode: BindingMode.OneWay);

        public ICommand CloseCommand
        {
            get => (ICommand) GetValue(CloseCommandProperty);
            set => SetValue(CloseCommandProperty, value);
        }

        public static readonly BindableProperty ContentVerticalOptionsProperty =
            BindableProperty.Create(nameof(ContentVerticalOptions), typeof(LayoutOptions), typeof(BottomPopupPage),
                LayoutOptions.EndAndExpand, BindingMode.OneWay);

        public LayoutOptions ContentVerticalOptions
        {
            get => (LayoutOptions) GetValue(ContentVerticalOptionsProperty);
            set => SetValue(ContentVerticalOptionsProperty, value);
        }

        public BottomCollapsePopup()
        {
            InitializeComponent();
            // Set after InitializeComponent so the override can copy it into LabelName, which
            // exists only once the XAML is loaded.
            Title = Core.Resources.Strings.SBtnAlert;
            // The property's default EndAndExpand never passes through SetValue, so
            // OnPropertyChanged would not apply it; it is set here directly.
            Frame.VerticalOptions = LayoutOptions.EndAndExpand;
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            if (propertyName == FormContentProperty.PropertyName)
                ContentViewName.Content = FormContent;
            else if (propertyName == TitleProperty.PropertyName)
                LabelName.Text = Title;
            else if (propertyName == ContentVerticalOptionsProperty.PropertyName)
                Frame.VerticalOptions = ContentVerticalOptions;
        }

        private async void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            await DismissAsync();

            // The command runs only after dismissal finishes, receives the tap's EventArgs as its
            // parameter, and is skipped when unset or when CanExecute returns false.
            if (CloseCommand == null || !CloseCommand.CanExecute(e)) return;
            CloseCommand.Execute(e);
        }
    }
}
