using System.Windows.Input;
using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Business.Form
{
    /// <summary>Small builders for the views whose XAML the project does not have; each view binds to its view model by path.</summary>
    public static class ViewBuild
    {
        public static Label Text(string path, double size = 0, bool bold = false, string format = null)
        {
            var label = new Label
            {
                FontSize = size > 0 ? size : FontDimen.Medium,
                FontAttributes = bold ? FontAttributes.Bold : FontAttributes.None,
                TextColor = Shared.Business.Resources.Colors.TextColorDark,
                VerticalOptions = LayoutOptions.Center
            };
            label.SetBinding(Label.TextProperty, new Binding(path, stringFormat: format));
            return label;
        }

        public static Label Fixed(string text, double size = 0, bool bold = false)
        {
            return new Label
            {
                Text = text,
                FontSize = size > 0 ? size : FontDimen.Medium,
                FontAttributes = bold ? FontAttributes.Bold : FontAttributes.None,
                TextColor = Shared.Business.Resources.Colors.TextColorDark,
                VerticalOptions = LayoutOptions.Center
            };
        }

        /// <summary>A line "title: value" with both texts bound.</summary>
        public static Grid Row(string titlePath, string textPath, string visiblePath = null, string commandPath = null)
        {
            var grid = new Grid { Padding = new Thickness(16, 6), ColumnSpacing = 8 };
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.Children.Add(Text(titlePath));
            var value = Text(textPath, bold: true);
            value.HorizontalTextAlignment = TextAlignment.End;
            Grid.SetColumn(value, 1);
            grid.Children.Add(value);
            if (visiblePath != null)
            {
                grid.SetBinding(VisualElement.IsVisibleProperty, visiblePath);
            }

            if (commandPath != null)
            {
                Tap(grid, commandPath);
            }

            return grid;
        }

        /// <summary>A line with a fixed title and a bound value.</summary>
        public static Grid Field(string title, string textPath, string visiblePath = null)
        {
            var grid = new Grid { Padding = new Thickness(16, 6), ColumnSpacing = 8 };
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.Children.Add(Fixed(title));
            var value = Text(textPath, bold: true);
            value.HorizontalTextAlignment = TextAlignment.End;
            Grid.SetColumn(value, 1);
            grid.Children.Add(value);
            if (visiblePath != null)
            {
                grid.SetBinding(VisualElement.IsVisibleProperty, visiblePath);
            }

            return grid;
        }

        public static Button Button(string textPath, string commandPath, string visiblePath = null)
        {
            var button = new Button
            {
                BackgroundColor = Shared.Core.Resources.Colors.Primary,
                TextColor = Color.White,
                Margin = new Thickness(16, 8),
                CornerRadius = 8
            };
            if (textPath != null)
            {
                button.SetBinding(Xamarin.Forms.Button.TextProperty, textPath);
            }

            button.SetBinding(Xamarin.Forms.Button.CommandProperty, commandPath);
            if (visiblePath != null)
            {
                button.SetBinding(VisualElement.IsVisibleProperty, visiblePath);
            }

            return button;
        }

        public static Button FixedButton(string text, string commandPath)
        {
            var button = Button(null, commandPath);
            button.Text = text;
            return button;
        }

        public static Entry Input(string textPath, string placeholder = null, Keyboard keyboard = null)
        {
            var entry = new Entry { Placeholder = placeholder, Keyboard = keyboard ?? Keyboard.Default, Margin = new Thickness(16, 4) };
            entry.SetBinding(Entry.TextProperty, new Binding(textPath, BindingMode.TwoWay));
            return entry;
        }

        public static T Tap<T>(T view, string commandPath, string parameterPath = null) where T : View
        {
            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, commandPath);
            if (parameterPath != null)
            {
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, parameterPath);
            }

            view.GestureRecognizers.Add(tap);
            return view;
        }

        public static T Tap<T>(T view, BindingBase command) where T : View
        {
            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, command);
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            view.GestureRecognizers.Add(tap);
            return view;
        }

        public static T Tap<T>(T view, ICommand command) where T : View
        {
            view.GestureRecognizers.Add(new TapGestureRecognizer { Command = command });
            return view;
        }

        public static StackLayout Stack(params View[] children)
        {
            var stack = new StackLayout { Spacing = 0 };
            foreach (var child in children)
            {
                stack.Children.Add(child);
            }

            return stack;
        }

        /// <summary>A vertical list of the items at <paramref name="itemsPath"/>, each built by <paramref name="template"/>.</summary>
        public static StackLayout List(string itemsPath, DataTemplate template)
        {
            var stack = new StackLayout { Spacing = 0 };
            stack.SetBinding(BindableLayout.ItemsSourceProperty, itemsPath);
            BindableLayout.SetItemTemplate(stack, template);
            return stack;
        }
    }
}
