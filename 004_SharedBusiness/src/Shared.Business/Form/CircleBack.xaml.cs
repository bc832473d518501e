/*
 * Grid control that turns its Command and CommandParameter bindable properties into a tap gesture
 * on its LeftLayout element, and also has a tap handler that navigates back through PageMap. Every
 * property change is raised again through the control's own PropertyChanged event.
 */
using System.ComponentModel;
using System.Windows.Input;
using Shared.Business.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Form
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CircleBack : Grid, INotifyPropertyChanged
    {
        /// <summary>
        /// Hides the inherited event with new, so handlers attached through this type are raised by
        /// the OnPropertyChanged override below.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;

        public CircleBack()
        {
            InitializeComponent();
        }

        public ICommand Command
        {
            get => (ICommand) GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(CircleBack), null, BindingMode.TwoWay);

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }
        
        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(CircleBack), null, BindingMode.TwoWay);

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            // Every gesture recognizer on LeftLayout is cleared before one built from the current
            // Command and CommandParameter is added, so changing either value replaces the earlier
            // tap behaviour instead of stacking a second one.
            if (propertyName == CommandProperty.PropertyName || propertyName == CommandParameterProperty.PropertyName)
            {
                LeftLayout.GestureRecognizers.Clear();
                TapGestureRecognizer touchGesture = new TapGestureRecognizer()
                {
                    Command = Command,
                    CommandParameter = CommandParameter
                };
                LeftLayout.GestureRecognizers.Add(touchGesture);
            }
        }

        private void TapGestureRecognizer_OnTapped(object sender, System.EventArgs e)
        {
            PageMap.Back();
        }
    }
}
