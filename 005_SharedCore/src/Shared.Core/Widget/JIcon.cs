/*
 * Turns a Label into a font icon. TextIcon, Color and Size are aliases that read and write the
 * label's own Text, TextColor and FontSize, and assigning Command replaces the label's gesture
 * recognizers with a single tap recognizer that runs that command.
 */
using System.ComponentModel;
using System.Windows.Input;
using MagicGradients;
using Xamarin.Forms;
 

namespace Shared.Core.Widget
{
    public class JIcon : Label, INotifyPropertyChanged
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(
            nameof(Command), typeof(ICommand),typeof(JIcon),default(ICommand),BindingMode.OneWay);
        /// <summary>
        /// The `new` keyword hides any inherited member named Command; the value is stored in
        /// CommandProperty.
        /// </summary>
        public new  ICommand Command
        {
            get => (ICommand) GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public string TextIcon
        {
            get => (string) GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public Color Color
        {
            get => (Color) GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public double Size
        {
            get => (double) GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }
 
        public event PropertyChangedEventHandler PropertyChanged;

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            if (propertyName == CommandProperty.PropertyName)
            {
                // Clearing first keeps one tap recognizer per command change, but it also removes
                // any recognizer added from elsewhere.
                GestureRecognizers.Clear();
                GestureRecognizers.Add(new TapGestureRecognizer {Command = Command }); 
            }
        }
    }
}
