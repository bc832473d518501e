/*
 * Builds Xamarin.Forms views in code and wires them to the view model by binding paths. Text and
 * Fixed make the labels, and Line pairs a title label with a bold, right-aligned value in a
 * two-column grid that Row and Field expose. Button, Input and Tap add commands and two-way entry.
 * Stack, List and the cell builders compose lists whose item paths resolve against each item.
 */
using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Business.Form
{
    /// <summary>Small builders for the views whose XAML the project does not have; each view binds to its view model by path.</summary>
    public static class ViewBuild
    {
        /// <summary>
        /// Starts from Fixed with no text, then binds Text to path; format is the binding's string
        /// format, so "{0} km" shows 5 as 5 km.
        /// </summary>
        public static Label Text(string path, double size = 0, bool bold = false, string format = null)
        {
            var label = Fixed(null, size, bold);
            label.SetBinding(Label.TextProperty, new Binding(path, stringFormat: format));
            return label;
        }

        public static Label Fixed(string text, double size = 0, bool bold = false)
        {
            // A size of 0 or below falls back to FontDimen.Medium; every label gets the dark text
            // colour and vertical centring.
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
            // Unlike Field, the title here comes from titlePath, so it can change with the view
            // model.
            var grid = Line(Text(titlePath), textPath, visiblePath);
            if (commandPath != null)
            {
                // The tap command goes on the whole grid, so a tap anywhere on the line fires it.
                Tap(grid, commandPath);
            }

            return grid;
        }

        /// <summary>A line with a fixed title and a bound value.</summary>
        public static Grid Field(string title, string textPath, string visiblePath = null)
        {
            return Line(Fixed(title), textPath, visiblePath);
        }

        private static Grid Line(Label title, string textPath, string visiblePath)
        {
            var grid = new Grid { Padding = new Thickness(16, 6), ColumnSpacing = 8 };
            // Column 0 is star-sized and takes whatever width the value in the auto-sized column 1
            // leaves over.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.Children.Add(title);
            var value = Text(textPath, bold: true);
            value.HorizontalTextAlignment = TextAlignment.End;
            Grid.SetColumn(value, 1);
            grid.Children.Add(value);
            if (visiblePath != null)
            {
                // Binding IsVisible on the grid hides the title and the value together.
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
            // A null textPath leaves Text unbound, which lets FixedButton set a fixed text
            // afterwards.
            if (textPath != null)
            {
                // The type is named in full because inside this class the simple name Button
                // resolves to this method.
                button.SetBinding(Xamarin.Forms.Button.TextProperty, textPath);
            }

            // The command binding is made unconditionally, unlike the text and visibility
            // bindings.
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
            // A null keyboard falls back to Keyboard.Default.
            var entry = new Entry { Placeholder = placeholder, Keyboard = keyboard ?? Keyboard.Default, Margin = new Thickness(16, 4) };
            // TwoWay, so typing writes the text back to the bound property.
            entry.SetBinding(Entry.TextProperty, new Binding(textPath, BindingMode.TwoWay));
            return entry;
        }

        public static T Tap<T>(T view, string commandPath) where T : View
        {
            var tap = new TapGestureRecognizer();
            // This overload sets no command parameter; the BindingBase overload below also passes
            // the item.
            tap.SetBinding(TapGestureRecognizer.CommandProperty, commandPath);
            view.GestureRecognizers.Add(tap);
            return view;
        }

        public static T Tap<T>(T view, BindingBase command) where T : View
        {
            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, command);
            // The path "." binds the parameter to the view's BindingContext itself, so inside a
            // list template the command receives the item.
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            view.GestureRecognizers.Add(tap);
            return view;
        }

        public static StackLayout Stack(params View[] children)
        {
            // Zero spacing stacks the children edge to edge.
            var stack = new StackLayout { Spacing = 0 };
            foreach (var child in children)
            {
                stack.Children.Add(child);
            }

            return stack;
        }

        /// <summary>A favourite address of the booking views' list: its icon and type name.</summary>
        public static View FavouriteAddressCell()
        {
            // Icon and AddressTypeName resolve against each favourite address the cell is bound
            // to.
            return new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(8, 0), Children = { Text("Icon"), Text("AddressTypeName") } };
        }

        /// <summary>The footer of the favourite addresses: add one.</summary>
        public static View AddAddressCell()
        {
            return new StackLayout { Padding = new Thickness(8, 0), Children = { Fixed("+ " + Shared.Business.Resources.Strings.SearchAddAddress) } };
        }

        /// <summary>A route of the booking views: its banner and name.</summary>
        public static View RouteCell()
        {
            var banner = new Image { Aspect = Aspect.AspectFill, HeightRequest = 120 };
            banner.SetBinding(Image.SourceProperty, "Banner");
            // A bold name label sits under a 120-unit-high banner whose Source binds to Banner.
            return Stack(banner, Text("RouteName", bold: true));
        }

        /// <summary>A vertical list of the items at <paramref name="itemsPath"/>, each built by <paramref name="template"/>.</summary>
        public static StackLayout List(string itemsPath, DataTemplate template)
        {
            var stack = new StackLayout { Spacing = 0 };
            // BindableLayout creates one child per item of the bound collection, built from
            // template, in collection order.
            stack.SetBinding(BindableLayout.ItemsSourceProperty, itemsPath);
            BindableLayout.SetItemTemplate(stack, template);
            return stack;
        }
    }
}
