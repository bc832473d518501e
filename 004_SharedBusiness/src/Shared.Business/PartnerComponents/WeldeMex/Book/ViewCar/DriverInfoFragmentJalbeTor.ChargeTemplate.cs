/*
 * Builds the view for each item of a charge list and binds its labels to the item's Name, Amount,
 * TotalPrice and Details. The DataTemplate wraps LoadChargeItemView, so every item gets its own
 * grid. That grid has a header row and a details row below it. The header shows the name with the
 * amount in parentheses, a divider and the converted price, and the details row shows up to two
 * lines of text.
 */
using Shared.Business.Resources;
using Shared.Core.Resources;
using Shared.Core.Widget;

using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.WeldeMex.Book.ViewCar
{
	public partial class DriverInfoFragmentJalbeTor : Shared.Business.Components.Home.Main.MainGrid
	{
		internal DataTemplate CreateChargeItemTemplate()
		{
			// Passing the method rather than a built view makes the template call
			// LoadChargeItemView once per item, so no controls are shared between items.
			return new DataTemplate(LoadChargeItemView);
		}

		object LoadChargeItemView()
		{
			var layout = new Grid
			{
				RowSpacing = 0,
				Margin = new Thickness(0, 4, 0, 0)
			};
			// Row 0 holds the header and row 1 the details, while the third row is a fixed
			// one-unit strip.
			layout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			layout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			layout.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });

			var header = new Grid { RowSpacing = 0 };
			header.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			// The middle column is one unit wide for the divider, and the outer columns size to
			// their labels.
			header.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1) });
			header.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

			var nameSpan = new Span();
			nameSpan.SetBinding(Span.TextProperty, new Binding("Name"));
			var amountSpan = new Span();
			amountSpan.SetBinding(Span.TextProperty, new Binding("Amount"));
			// Spans join as Name(Amount) with no space, so a Name of Fuel and an Amount of 2
			// render as Fuel(2).
			var formatted = new FormattedString();
			formatted.Spans.Add(nameSpan);
			formatted.Spans.Add(new Span { Text = "(" });
			formatted.Spans.Add(amountSpan);
			formatted.Spans.Add(new Span { Text = ")" });

			var nameLabel = new Label
			{
				FontSize = FontDimen.Medium,
				MaxLines = 1,
				LineBreakMode = LineBreakMode.TailTruncation,
				TextColor = Colors.GalteTixColorGray,
				FormattedText = formatted
			};
			Grid.SetRow(nameLabel, 0);
			Grid.SetColumn(nameLabel, 0);
			header.Children.Add(nameLabel);

			var divider = new VDivider
			{
				HeightRequest = 20,
				VerticalOptions = LayoutOptions.Center,
				BackgroundColor = Colors.GalteTixColorGray
			};
			Grid.SetRow(divider, 0);
			Grid.SetColumn(divider, 1);
			header.Children.Add(divider);

			var priceLabel = new Label
			{
				TextColor = Colors.GalteTixColorGray,
				HorizontalOptions = LayoutOptions.End,
				VerticalOptions = LayoutOptions.Center,
				LineBreakMode = LineBreakMode.TailTruncation,
				MaxLines = 1
			};
			Grid.SetRow(priceLabel, 0);
			Grid.SetColumn(priceLabel, 2);
			// If FindConverter returns null, the binding has no converter and shows TotalPrice
			// unconverted.
			priceLabel.SetBinding(Label.TextProperty, new Binding("TotalPrice", converter: FindConverter("MoneyConverter")));
			header.Children.Add(priceLabel);

			// With no row set, the header falls into row 0.
			layout.Children.Add(header);

			var detailsLabel = new Label
			{
				LineBreakMode = LineBreakMode.TailTruncation,
				FontSize = FontDimen.Small,
				MaxLines = 2,
				TextColor = Colors.TextColorGray,
				VerticalTextAlignment = TextAlignment.Center
			};
			Grid.SetRow(detailsLabel, 1);
			detailsLabel.SetBinding(Label.TextProperty, new Binding("Details"));
			layout.Children.Add(detailsLabel);

			return layout;
		}

		IValueConverter FindConverter(string key)
		{
			// Page resources come first, and a key found there ends the search even when its value
			// is not an IValueConverter. In that case the method returns null without trying
			// application resources.
			if (Resources != null && Resources.TryGetValue(key, out var local))
				return local as IValueConverter;
			if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out var shared))
				return shared as IValueConverter;
			return null;
		}
	}
}
