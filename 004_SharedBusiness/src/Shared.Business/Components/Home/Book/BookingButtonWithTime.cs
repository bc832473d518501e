/*
 * Builds a tappable primary-coloured block showing a bold title over a smaller time line, driven
 * by three bindable properties. The inner labels and the tap recognizer bind to this view itself,
 * so values set on Text, Time and Command flow straight into them. The time line stays hidden
 * until Time holds non-whitespace text.
 */
using System.Windows.Input;
using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Business.Components.Home.Book
{
    public class BookingButtonWithTime : ContentView
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(BookingButtonWithTime));

        /// <summary>
        /// Runs on every Time change; the cast to string makes a non-string value count as empty,
        /// so null, empty or whitespace hides the line.
        /// </summary>
        public static readonly BindableProperty TimeProperty = BindableProperty.Create(nameof(Time), typeof(string), typeof(BookingButtonWithTime),
            propertyChanged: (bindable, oldValue, newValue) => ((BookingButtonWithTime)bindable)._time.IsVisible = !string.IsNullOrWhiteSpace(newValue as string));

        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(BookingButtonWithTime));

        private readonly Label _time;

        public BookingButtonWithTime()
        {
            var text = new Label { TextColor = Color.White, FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.Center };
            text.SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));
            // Starts hidden because the Time callback only fires when a value is set; a Time left
            // at its default never shows the line.
            _time = new Label { TextColor = Color.White, FontSize = 12, HorizontalTextAlignment = TextAlignment.Center, IsVisible = false };
            _time.SetBinding(Label.TextProperty, new Binding(nameof(Time), source: this));
            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(Command), source: this));
            // The recognizer sits on the whole view, so a tap anywhere on the block runs Command.
            GestureRecognizers.Add(tap);
            Content = new StackLayout
            {
                BackgroundColor = Colors.Primary,
                Padding = new Thickness(16, 8),
                Spacing = 0,
                Children = { text, _time }
            };
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public string Time
        {
            get => (string)GetValue(TimeProperty);
            set => SetValue(TimeProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }
    }
}
