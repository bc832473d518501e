/*
 * Builds, in code, the view for one history entry: a white rounded card that wraps an expander.
 * The expander header shows a vehicle icon, the destination, the total fee, the time and an expand
 * glyph. Its body shows either a booking-failure notice or rows for account fees, driver, plate
 * and rating. Item values come from bindings resolved against each item's binding context, such as
 * ToAddress, TotalFee and HistoryParserOrder.Rating. The two commands are bound through
 * WaitLayout's BindingContext, so taps reach that page-level context with the item passed along.
 * Converters and font names are fetched by key before any control is built, so every key must
 * resolve from this grid's resources or the application's.
 */
using Shared.Core.Resources;
using Shared.Core.Widget;
using Syncfusion.SfRating.XForms;
using Syncfusion.XForms.Border;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using BusinessColors = Shared.Business.Resources.Colors;
using Color = Xamarin.Forms.Color;
using CoreColors = Shared.Core.Resources.Colors;

namespace Shared.Business.PartnerComponents.GalteTix.History;

public partial class HistoryTabViewGalteTix : Grid
{
    #region template

    /// <summary>
    /// Checks this grid's own Resources first and falls back to Application.Current.Resources. A
    /// local entry therefore overrides an application-wide one with the same key. The indexer on
    /// the fallback throws for a key that is defined in neither dictionary.
    /// </summary>
    private object FindStaticResource(string key)
    {
        if (Resources.TryGetValue(key, out var value))
            return value;
        return Application.Current.Resources[key];
    }

    /// <summary>
    /// Returns a freshly built control tree on every call. No control, span or gesture recognizer
    /// is shared between calls, so each result can be given its own binding context.
    /// </summary>
    private View CreateHistoryItemView()
    {
        // These are direct casts. A resource stored under one of these keys with another type
        // throws here, while the template is built, rather than later when bindings run.
        var moneyConverter = (IValueConverter)FindStaticResource("MoneyConverter");
        var switchIconConverter = (IValueConverter)FindStaticResource("SwitchIconConverter");
        var invertBooleanConverter = (IValueConverter)FindStaticResource("InvertBooleanConverter");
        var visiblePositiveNumberConverter = (IValueConverter)FindStaticResource("VisiblePositiveNumberConverter");
        var boldFont = (string)FindStaticResource("BoldFont");
        var italicFont = (string)FindStaticResource("ItalicFont");

        // Header
        var headerGrid = new Grid { ColumnSpacing = 15 };
        // The header has two auto-height rows and three columns. Row 0 holds the destination and
        // fee, and row 1 holds the time and the expand glyph. The columns are the icon, the text
        // that takes the remaining width, and a right-hand value that sizes to its content.
        headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
        headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

        var vehicleImage = new JImage
        {
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            HeightRequest = 32,
            WidthRequest = 32
        };
        vehicleImage.SetBinding(Image.SourceProperty, "ImageVehicleType");
        // The tint follows the item's TextColorState, so the icon colour changes with the item's
        // state rather than staying fixed.
        vehicleImage.SetBinding(JImage.TintColorProperty, "TextColorState");
        Grid.SetRow(vehicleImage, 0);
        Grid.SetColumn(vehicleImage, 0);
        // Spanning both rows keeps the icon centred against the two text lines beside it instead
        // of sitting only next to the destination.
        Grid.SetRowSpan(vehicleImage, 2);
        headerGrid.Children.Add(vehicleImage);

        var toAddressLabel = new Label
        {
            FontAttributes = FontAttributes.Bold,
            FontSize = FontDimen.Small,
            TextColor = Color.Black,
            LineBreakMode = LineBreakMode.TailTruncation,
            MaxLines = 1,
            VerticalOptions = LayoutOptions.CenterAndExpand
        };
        toAddressLabel.SetBinding(Label.TextProperty, "ToAddress");
        Grid.SetRow(toAddressLabel, 0);
        Grid.SetColumn(toAddressLabel, 1);
        headerGrid.Children.Add(toAddressLabel);

        var totalFeeLabel = new Label
        {
            HorizontalOptions = LayoutOptions.EndAndExpand,
            FontAttributes = FontAttributes.Bold,
            FontSize = FontDimen.SmallPlus,
            MaxLines = 1,
            FontFamily = boldFont,
            LineBreakMode = LineBreakMode.TailTruncation,
            TextColor = CoreColors.Primary,
            VerticalOptions = LayoutOptions.CenterAndExpand
        };
        // The raw TotalFee value is shown only after passing through MoneyConverter, so the label
        // text depends entirely on that converter's formatting.
        totalFeeLabel.SetBinding(Label.TextProperty, new Binding("TotalFee", converter: moneyConverter));
        Grid.SetRow(totalFeeLabel, 0);
        Grid.SetColumn(totalFeeLabel, 2);
        headerGrid.Children.Add(totalFeeLabel);

        var timeDisplaySpan = new Span();
        timeDisplaySpan.SetBinding(Span.TextProperty, "TimeDisplay");
        var timeGroupSpan = new Span();
        timeGroupSpan.SetBinding(Span.TextProperty, "TimeGroup");
        // The time line joins two bound spans with a literal separator. For example, TimeDisplay
        // "08:30" and TimeGroup "Today" render as "08:30, Today" in a single truncating line.
        var timeText = new FormattedString();
        timeText.Spans.Add(timeDisplaySpan);
        timeText.Spans.Add(new Span { Text = ", " });
        timeText.Spans.Add(timeGroupSpan);

        var timeLabel = new Label
        {
            FontAttributes = FontAttributes.Italic,
            FontFamily = italicFont,
            FontSize = FontDimen.Small,
            TextColor = Color.Black,
            MaxLines = 1,
            LineBreakMode = LineBreakMode.TailTruncation,
            VerticalOptions = LayoutOptions.CenterAndExpand,
            FormattedText = timeText
        };
        Grid.SetRow(timeLabel, 1);
        Grid.SetColumn(timeLabel, 1);
        headerGrid.Children.Add(timeLabel);

        // The glyph sits in its own grid in row 1, column 2, so it lines up under the fee in the
        // same right-hand column.
        var iconGrid = new Grid();
        Grid.SetRow(iconGrid, 1);
        Grid.SetColumn(iconGrid, 2);

        var expandIcon = new JIcon
        {
            FontFamily = FontFamilyCore.FontAwesome5Solid,
            TextColor = CoreColors.Primary,
            VerticalOptions = LayoutOptions.CenterAndExpand,
            FontSize = 18,
            VerticalTextAlignment = TextAlignment.Center,
            HorizontalOptions = LayoutOptions.EndAndExpand
        };
        // The boolean IsExpanded is turned into glyph text by SwitchIconConverter. The icon is
        // bound to the same property as the expander, so the icon follows the expanded state.
        expandIcon.SetBinding(Label.TextProperty, new Binding("IsExpanded", converter: switchIconConverter));
        Grid.SetRow(expandIcon, 0);
        Grid.SetColumn(expandIcon, 0);
        iconGrid.Children.Add(expandIcon);
        headerGrid.Children.Add(iconGrid);

        // Content
        var contentGrid = new Grid();
        var detailTap = new TapGestureRecognizer();
        // Setting the source to WaitLayout makes the path resolve against that element's
        // BindingContext rather than the item's. The "." parameter passes the item itself, so the
        // command knows which entry was tapped.
        detailTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.GoToDetailCommand", source: WaitLayout));
        detailTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
        contentGrid.GestureRecognizers.Add(detailTap);

        var bookFailLabel = new Label
        {
            HorizontalOptions = LayoutOptions.Start,
            FontAttributes = FontAttributes.Italic,
            FontSize = FontDimen.SmallPlus,
            Text = Strings.BookFail,
            MaxLines = 1,
            FontFamily = italicFont,
            LineBreakMode = LineBreakMode.TailTruncation,
            TextColor = BusinessColors.RedMain,
            VerticalOptions = LayoutOptions.CenterAndExpand
        };
        // The failure notice and the detail grid share contentGrid's single cell and are driven by
        // the same IsStatusSuccess flag. The inverting converter shows this label only when the
        // flag is false, and the detail grid below shows only when it is true.
        bookFailLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsStatusSuccess", converter: invertBooleanConverter));
        contentGrid.Children.Add(bookFailLabel);

        var detailGrid = new Grid { RowSpacing = 0 };
        detailGrid.SetBinding(VisualElement.IsVisibleProperty, "IsStatusSuccess");
        // There are five auto rows, in order: promotion fee, main fee, driver, vehicle plate and
        // rating. Of the four columns, 0 holds the captions and 1 takes the free width. Columns 2
        // and 3 hold the account caption and the amount, each sized to content.
        for (var row = 0; row < 5; row++)
            detailGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        detailGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        detailGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
        detailGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        detailGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

        var promotionAccountLabel = new Label
        {
            HorizontalOptions = LayoutOptions.EndAndExpand,
            FontAttributes = FontAttributes.Italic,
            FontSize = FontDimen.Small,
            Text = Strings.PromotionAccount2,
            MaxLines = 1,
            FontFamily = italicFont,
            LineBreakMode = LineBreakMode.TailTruncation,
            TextColor = Color.Black,
            VerticalOptions = LayoutOptions.CenterAndExpand
        };
        // The caption and the amount below bind the same path through the same converter, so the
        // pair always shows or hides together. The same pattern repeats for the main account row.
        promotionAccountLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("PromotionAccountFee", converter: visiblePositiveNumberConverter));
        Grid.SetRow(promotionAccountLabel, 0);
        Grid.SetColumn(promotionAccountLabel, 2);
        detailGrid.Children.Add(promotionAccountLabel);

        var promotionAccountFeeLabel = new Label
        {
            FontAttributes = FontAttributes.Italic,
            FontSize = FontDimen.Small,
            MaxLines = 1,
            FontFamily = italicFont,
            LineBreakMode = LineBreakMode.TailTruncation,
            TextColor = BusinessColors.RedMain,
            VerticalOptions = LayoutOptions.CenterAndExpand
        };
        promotionAccountFeeLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("PromotionAccountFee", converter: visiblePositiveNumberConverter));
        // The amount has two bindings on the same value: one through the visibility converter and
        // one through MoneyConverter for the text. Both must stay on PromotionAccountFee.
        promotionAccountFeeLabel.SetBinding(Label.TextProperty, new Binding("PromotionAccountFee", converter: moneyConverter));
        Grid.SetRow(promotionAccountFeeLabel, 0);
        Grid.SetColumn(promotionAccountFeeLabel, 3);
        detailGrid.Children.Add(promotionAccountFeeLabel);

        var mainAccountLabel = new Label
        {
            FontAttributes = FontAttributes.Italic,
            HorizontalOptions = LayoutOptions.EndAndExpand,
            FontSize = FontDimen.Small,
            Text = Strings.MainAccount2,
            MaxLines = 1,
            FontFamily = italicFont,
            LineBreakMode = LineBreakMode.TailTruncation,
            TextColor = Color.Black,
            VerticalOptions = LayoutOptions.CenterAndExpand
        };
        mainAccountLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("MainAccountFee", converter: visiblePositiveNumberConverter));
        Grid.SetRow(mainAccountLabel, 1);
        Grid.SetColumn(mainAccountLabel, 2);
        detailGrid.Children.Add(mainAccountLabel);

        var mainAccountFeeLabel = new Label
        {
            FontAttributes = FontAttributes.Italic,
            FontSize = FontDimen.Small,
            MaxLines = 1,
            FontFamily = italicFont,
            LineBreakMode = LineBreakMode.TailTruncation,
            TextColor = BusinessColors.RedMain,
            VerticalOptions = LayoutOptions.CenterAndExpand
        };
        mainAccountFeeLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("MainAccountFee", converter: visiblePositiveNumberConverter));
        mainAccountFeeLabel.SetBinding(Label.TextProperty, new Binding("MainAccountFee", converter: moneyConverter));
        Grid.SetRow(mainAccountFeeLabel, 1);
        Grid.SetColumn(mainAccountFeeLabel, 3);
        detailGrid.Children.Add(mainAccountFeeLabel);

        var driverLabel = new Label
        {
            FontAttributes = FontAttributes.Bold,
            FontSize = FontDimen.SmallPlus,
            Text = Strings.Driver,
            MaxLines = 1,
            FontFamily = boldFont,
            LineBreakMode = LineBreakMode.TailTruncation,
            TextColor = CoreColors.Primary,
            VerticalOptions = LayoutOptions.CenterAndExpand
        };
        Grid.SetRow(driverLabel, 2);
        Grid.SetColumn(driverLabel, 0);
        detailGrid.Children.Add(driverLabel);

        var driverNameSpan = new Span();
        // The path reaches into the item's nested HistoryParserOrder object. The leading literal
        // ":" span comes before the name, so a driver named "An" renders as ":An" next to the
        // Driver caption.
        driverNameSpan.SetBinding(Span.TextProperty, "HistoryParserOrder.NameDrive");
        var driverText = new FormattedString();
        driverText.Spans.Add(new Span { Text = ":" });
        driverText.Spans.Add(driverNameSpan);

        var driverNameLabel = new Label
        {
            FontAttributes = FontAttributes.Bold,
            FontSize = FontDimen.SmallPlus,
            MaxLines = 1,
            FontFamily = boldFont,
            LineBreakMode = LineBreakMode.TailTruncation,
            TextColor = CoreColors.Primary,
            VerticalOptions = LayoutOptions.CenterAndExpand,
            FormattedText = driverText
        };
        Grid.SetRow(driverNameLabel, 2);
        Grid.SetColumn(driverNameLabel, 1);
        // Spanning columns 1 and 2 lets the name also use the width of the account-caption column,
        // which has no content in this row.
        Grid.SetColumnSpan(driverNameLabel, 2);
        detailGrid.Children.Add(driverNameLabel);

        var vehicleLabel = new Label
        {
            FontSize = FontDimen.SmallPlus,
            Text = Strings.Vehicle,
            MaxLines = 1,
            FontFamily = boldFont,
            LineBreakMode = LineBreakMode.TailTruncation,
            TextColor = Color.Black,
            VerticalOptions = LayoutOptions.CenterAndExpand
        };
        Grid.SetRow(vehicleLabel, 3);
        Grid.SetColumn(vehicleLabel, 0);
        detailGrid.Children.Add(vehicleLabel);

        var plateSpan = new Span();
        plateSpan.SetBinding(Span.TextProperty, "HistoryParserOrder.Plate");
        var plateText = new FormattedString();
        plateText.Spans.Add(new Span { Text = ":" });
        plateText.Spans.Add(plateSpan);

        var plateLabel = new Label
        {
            FontSize = FontDimen.SmallPlus,
            MaxLines = 1,
            FontFamily = boldFont,
            LineBreakMode = LineBreakMode.TailTruncation,
            TextColor = Color.Black,
            VerticalOptions = LayoutOptions.CenterAndExpand,
            FormattedText = plateText
        };
        Grid.SetRow(plateLabel, 3);
        // Column span is set before column here, the reverse of the driver row. The order of these
        // attached-property calls does not change the final placement.
        Grid.SetColumnSpan(plateLabel, 2);
        Grid.SetColumn(plateLabel, 1);
        detailGrid.Children.Add(plateLabel);

        var ratingLabel = new Label
        {
            FontSize = FontDimen.SmallPlus,
            MaxLines = 1,
            FontFamily = boldFont,
            LineBreakMode = LineBreakMode.TailTruncation,
            TextColor = Color.Black,
            Text = Strings.Rating,
            VerticalOptions = LayoutOptions.CenterAndExpand
        };
        Grid.SetRow(ratingLabel, 4);
        Grid.SetColumn(ratingLabel, 0);
        detailGrid.Children.Add(ratingLabel);

        // The rating row is a horizontal stack, so a ":" label can sit right beside the stars in
        // column 1. A grid cell would stretch them apart.
        var ratingLayout = new StackLayout { Orientation = StackOrientation.Horizontal };
        Grid.SetRow(ratingLayout, 4);
        Grid.SetColumn(ratingLayout, 1);

        ratingLayout.Children.Add(new Label
        {
            FontSize = FontDimen.SmallPlus,
            MaxLines = 1,
            FontFamily = boldFont,
            LineBreakMode = LineBreakMode.TailTruncation,
            TextColor = Color.Black,
            Text = ":",
            VerticalOptions = LayoutOptions.CenterAndExpand
        });

        // IsEnabled set to false makes the rating display-only, so taps cannot change the stored
        // score. The score is drawn across five items from HistoryParserOrder.Rating.
        var rating = new SfRating
        {
            IsEnabled = false,
            VerticalOptions = LayoutOptions.CenterAndExpand,
            ItemCount = 5,
            ItemSpacing = 5,
            ItemSize = 15,
            RatingSettings = new SfRatingSettings
            {
                RatedFill = Color.Orange,
                UnRatedFill = BusinessColors.ColorGray,
                RatedStroke = Color.Orange,
                UnRatedStroke = BusinessColors.ColorGray
            }
        };
        rating.SetBinding(SfRating.ValueProperty, "HistoryParserOrder.Rating");
        ratingLayout.Children.Add(rating);
        // ratingLayout was placed at row 4, column 1 above. It is added directly to detailGrid;
        // the label-plus-stars pair is never wrapped in another container.
        detailGrid.Children.Add(ratingLayout);

        contentGrid.Children.Add(detailGrid);

        var expander = new Expander
        {
            Header = headerGrid,
            Content = contentGrid
        };
        // The expander's IsExpanded is bound to the same item property as the glyph's binding. Its
        // command goes to the page-level CollapseOtherCommand with the item as the parameter,
        // again resolved through WaitLayout rather than the item.
        expander.SetBinding(Expander.IsExpandedProperty, "IsExpanded");
        expander.SetBinding(Expander.CommandProperty, new Binding("BindingContext.CollapseOtherCommand", source: WaitLayout));
        expander.SetBinding(Expander.CommandParameterProperty, ".");

        // The outer card uses a horizontal margin of 20 and a vertical margin of 10, with rounded
        // corners. Its border colour is transparent, so only the white rounded background outlines
        // each entry.
        return new SfBorder
        {
            Margin = new Thickness(20, 10),
            BorderColor = Color.Transparent,
            BorderWidth = 1,
            BackgroundColor = Color.White,
            CornerRadius = new Thickness(15),
            Padding = new Thickness(10),
            Content = expander
        };
    }

    #endregion
}
