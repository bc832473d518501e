/*
 * Hosts a popup page whose bindable properties are pushed into named XAML elements from
 * OnPropertyChanged: FormContent goes to ContentViewName, Title to LabelName,
 * ContentVerticalOptions to Frame, and CloseCommand to a tap recognizer on CancelStackLayoutName.
 * Every property change is also re-raised through the class's own PropertyChanged event.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using Syncfusion.XForms.Border;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Page = Xamarin.Forms.Page;

namespace Shared.Business.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BottomPopupPage : Core.Widget.LfPopupPage, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public static readonly BindableProperty FormContentProperty = BindableProperty.Create(nameof(FormContent), typeof(View), typeof(BottomPopupPage));

        public View FormContent
        {
            get => (View)GetValue(FormContentProperty);
            set => SetValue(FormContentProperty, value);
        }

        public static readonly BindableProperty CloseCommandProperty = BindableProperty.Create(nameof(CloseCommand), typeof(ICommand), typeof(BottomPopupPage));

        public ICommand CloseCommand
        {
            get => (ICommand)GetValue(CloseCommandProperty);
            set => SetValue(CloseCommandProperty, value);
        }

        /// <summary>
        /// The default EndAndExpand matches what the constructor gives Frame, so the frame starts
        /// at the bottom.
        /// </summary>
        public static readonly BindableProperty ContentVerticalOptionsProperty = BindableProperty.Create(nameof(ContentVerticalOptions), typeof(LayoutOptions), typeof(BottomPopupPage), LayoutOptions.EndAndExpand);

        public LayoutOptions ContentVerticalOptions
        {
            get => (LayoutOptions)GetValue(ContentVerticalOptionsProperty);
            set => SetValue(ContentVerticalOptionsProperty, value);
        }

        public BottomPopupPage()
        {
            InitializeComponent();
            // Setting Title runs OnPropertyChanged, which writes LabelName, so this must come
            // after InitializeComponent creates it.
            Title = Core.Resources.Strings.SBtnAlert;
            // A default value raises no change, so Frame is set here to agree with
            // ContentVerticalOptions.
            Frame.VerticalOptions = LayoutOptions.EndAndExpand;
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            if (propertyName == FormContentProperty.PropertyName)
                ContentViewName.Content = FormContent;
            else if (propertyName == Page.TitleProperty.PropertyName)
                LabelName.Text = Title;
            else if (propertyName == ContentVerticalOptionsProperty.PropertyName)
                Frame.VerticalOptions = ContentVerticalOptions;
            else if (propertyName == CloseCommandProperty.PropertyName)
            {
                // Clearing first keeps one recognizer bound to the current command, so a
                // reassigned command replaces the old one rather than both running on a tap.
                CancelStackLayoutName.GestureRecognizers.Clear();
                CancelStackLayoutName.GestureRecognizers.Add(new TapGestureRecognizer
                {
                    Command = CloseCommand
                });
            }
        }

        private async void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            // Closes the popup when the tap handler fires.
            await DismissAsync();
        }
    }
}
