/*
 * Builds in code two item views for the search page. One is an address row with an icon, a bold
 * name, a smaller formatted address and a divider. The other is a red swipe panel whose tap runs
 * the page view model's remove command with the row's item. The two properties wrap these builders
 * in DataTemplates.
 */
using Shared.Business.Resources;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Syncfusion.ListView.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Search
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SearchAddressPage : LfContentPage
	{
	    /// <summary>
	    /// Each read creates a new DataTemplate around the builder, which then runs once for every
	    /// row it renders.
	    /// </summary>
	    private DataTemplate AddressItemTemplate => new DataTemplate(CreateAddressItemView);

	    private DataTemplate RemoveSwipeTemplate => new DataTemplate(CreateRemoveSwipeView);

	    private View CreateAddressItemView()
	    {
		    var grid = new Grid
		    {
			    RowSpacing = 0,
			    BackgroundColor = Color.White
		    };
		    // Column 0 sizes to the icon and column 1 takes the remaining width. The icon has no
		    // column set, so it lands in column 0.
		    grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
		    grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

		    grid.Children.Add(new JIcon
		    {
			    Margin = new Thickness(10, 0, 0, 0),
			    FontFamily = FontFamilyCore.FontAwesome5ProLight,
			    Size = 24,
			    TextIcon = "\uF3C5",
			    VerticalOptions = LayoutOptions.Center,
			    HorizontalOptions = LayoutOptions.Center
		    });

		    var content = new StackLayout
		    {
			    Margin = new Thickness(16, 0, 0, 0),
			    Spacing = 0
		    };
		    Grid.SetColumn(content, 1);

		    var texts = new StackLayout
		    {
			    Padding = new Thickness(0, 10),
			    Spacing = 0
		    };

		    var nameLabel = new Label
		    {
			    FontAttributes = FontAttributes.Bold,
			    FontSize = FontDimen.Medium,
			    TextColor = Colors.TextColorDark
		    };
		    // Bindings resolve against the row's own binding context, so the item must expose Name
		    // and FormattedAddress.
		    nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));
		    texts.Children.Add(nameLabel);

		    var addressLabel = new Label
		    {
			    FontSize = FontDimen.Small,
			    TextColor = Colors.TextColorGray
		    };
		    addressLabel.SetBinding(Label.TextProperty, new Binding("FormattedAddress"));
		    texts.Children.Add(addressLabel);

		    content.Children.Add(texts);
		    // The divider sits below both texts inside column 1, so it starts after the icon
		    // instead of spanning the full row.
		    content.Children.Add(new HDivider
		    {
			    BackgroundColor = Color.LightGray,
			    HorizontalOptions = LayoutOptions.FillAndExpand
		    });

		    grid.Children.Add(content);
		    return grid;
	    }

	    private View CreateRemoveSwipeView()
	    {
		    var grid = new Grid
		    {
			    BackgroundColor = Color.Red,
			    HorizontalOptions = LayoutOptions.Fill,
			    VerticalOptions = LayoutOptions.Fill
		    };
		    Grid.SetColumn(grid, 1);

		    var tap = new TapGestureRecognizer();
		    // Source is the MyPageName element, so the path reads TapRemoveCommand from that
		    // element's binding context and not from the row item. The parameter binding "." then
		    // passes the row item itself to the command.
		    tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.TapRemoveCommand", source: MyPageName));
		    tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
		    grid.GestureRecognizers.Add(tap);

		    grid.Children.Add(new JIcon
		    {
			    FontFamily = FontFamilyCore.FontAwesome5ProLight,
			    Size = 24,
			    Color = Color.White,
			    TextIcon = "\uF2ED",
			    HorizontalOptions = LayoutOptions.Center,
			    VerticalOptions = LayoutOptions.Center
		    });

		    return grid;
	    }
    }
}
