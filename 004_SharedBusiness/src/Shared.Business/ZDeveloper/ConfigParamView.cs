/*
 * Builds a developer page in code: a search entry with a clear button above a list of key and
 * value pairs, all bound to a ConfigParamViewModel that the page creates and keeps as its binding
 * context.
 */
using Syncfusion.ListView.XForms;
using Xamarin.Forms;

namespace Shared.Business.ZDeveloper
{
    public class ConfigParamView : ContentPage
    {
        private readonly ConfigParamViewModel _viewModel;

        public ConfigParamView()
        {
            Title = "Config params";
            BindingContext = _viewModel = new ConfigParamViewModel();

            var search = new Entry { Placeholder = "Search", HorizontalOptions = LayoutOptions.FillAndExpand };
            // The text is bound two-way to SearchText, and TextChanged also sends each non-empty
            // new text to TextChangeCommand; emptying the entry does not run the command.
            search.SetBinding(Entry.TextProperty, nameof(ConfigParamViewModel.SearchText), BindingMode.TwoWay);
            search.TextChanged += (sender, e) =>
            {
                if (!string.IsNullOrEmpty(e.NewTextValue))
                    _viewModel.TextChangeCommand.Execute(e.NewTextValue);
            };

            var clear = new Button { Text = "X" };
            // The clear button is shown only while VisibilityDelete is true, and it runs
            // DeleteAddressCommand.
            clear.SetBinding(IsVisibleProperty, nameof(ConfigParamViewModel.VisibilityDelete));
            clear.SetBinding(Button.CommandProperty, nameof(ConfigParamViewModel.DeleteAddressCommand));

            var list = new SfListView
            {
                ItemTemplate = new DataTemplate(() =>
                {
                    // Each item must expose Item1 and Item2 properties: Item1 is shown in bold as
                    // the key and Item2 below it as the value.
                    var key = new Label { FontAttributes = FontAttributes.Bold };
                    key.SetBinding(Label.TextProperty, "Item1");
                    var value = new Label();
                    value.SetBinding(Label.TextProperty, "Item2");
                    return new StackLayout { Padding = new Thickness(10, 5), Children = { key, value } };
                })
            };
            list.SetBinding(SfListView.ItemsSourceProperty, nameof(ConfigParamViewModel.Items));
            // A tapped row goes to ItemTapCommand.
            list.SetBinding(SfListView.TapCommandProperty, nameof(ConfigParamViewModel.ItemTapCommand));

            Content = new StackLayout
            {
                Children =
                {
                    new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(10, 0), Children = { search, clear } },
                    list
                }
            };
        }
    }
}
