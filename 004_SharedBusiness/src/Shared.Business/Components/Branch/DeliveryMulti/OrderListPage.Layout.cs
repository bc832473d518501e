/*
 * Builds the whole order list page in code: it registers value converters, adds a bindable delete
 * toolbar item, creates an OrderListViewModel as the binding context, and lays out a three-row
 * grid. The rows hold a tab strip, a list wrapped in a wait layout with an empty-state view, and a
 * bottom action bar. Almost every text, color, visibility and command comes from a binding path
 * resolved against that view model, such as "TabLocalViewModel.Text" or
 * "Property.AcceptButton.Command". The converters are registered first because later bindings
 * fetch them by key from the same dictionary. Row templates come from LoadDataTemplate, and the
 * list is exposed through SfListViewName, so other members of the partial class can reach both.
 */
using Shared.Business.Form;
using Shared.Core;
using Shared.Core.Converter;
using Syncfusion.ListView.XForms;
using Syncfusion.SfBusyIndicator.XForms;
using Syncfusion.XForms.Border;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BusinessColors = Shared.Business.Resources.Colors;
using CoreColors = Shared.Core.Resources.Colors;
using CoreStrings = Shared.Core.Resources.Strings;
using CoreImages = Shared.Core.Resources.Images;
using CoreFontDimen = Shared.Core.Resources.FontDimen;
using CoreFontFamily = Shared.Core.Resources.FontFamilyCore;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderListPage : Shared.Core.Widget.LfContentPage{
/// <summary>
/// Each call creates a new ResourceDictionary and a new OrderListViewModel and replaces the page's
/// Content. Calling it again would discard the earlier view model and any state it held.
/// </summary>
void InitializeComponent (){
            var resources = new ResourceDictionary();
            // The dictionary is assigned to Resources before it is filled, and the adds below go
            // into that same object. Later bindings read converters from the local variable
            // through the indexer, so a mistyped key fails while the page is being built, not when
            // a binding runs.
            Resources = resources;
            resources.Add("VisibleWaitViewStateSuccessConverter", new VisibleWaitViewStateSuccessConverter());
            resources.Add("ActiveColorConverter", new ActiveColorConverter());
            resources.Add("StringNotEmptyConverter", new StringNotEmptyConverter());
            resources.Add("IconFontFamilyConverter", new IconFontFamilyConverter());
            // This is a second ActiveColorConverter instance under its own key, with its own
            // Active and InActive colors. Setting those properties here does not change the
            // instance stored under "ActiveColorConverter".
            resources.Add("BorderActiveColorConverter", new ActiveColorConverter
            {
                Active = BusinessColors.OrderSelectAll,
                InActive = Color.LightGray
            });
            resources.Add("MoneyConverter", new MoneyConverter());
            resources.Add("IconCheckSquareConverter", new IconCheckSquareConverter());
            resources.Add("VisibilityCellGridConverter", new VisibilityCellGridConverter());
            resources.Add("BadgeViewVisibleConverter", new BadgeViewVisibleConverter());
            // Used by the add-card stack in the bottom bar, so that stack shows exactly when the
            // total-money flag is false.
            resources.Add("InvertBooleanConverter", new InvertBooleanConverter());

            BackgroundColor = Color.WhiteSmoke;
            Title = CoreStrings.MyShoppingCardTitle;

            // BindableToolbarItem exposes IsVisibleProperty, which lets the view model show or
            // hide the delete action through "Property.DeleteButton.IsVisible" as well as supply
            // its command and icon.
            var deleteItem = new Shared.Core.Widget.BindableToolbarItem();
            deleteItem.SetBinding(MenuItem.CommandProperty, "Property.DeleteButton.Command");
            deleteItem.SetBinding(Shared.Core.Widget.BindableToolbarItem.IsVisibleProperty, "Property.DeleteButton.IsVisible");
            deleteItem.SetBinding(MenuItem.IconImageSourceProperty, "Property.DeleteButton.IconImageSource");
            ToolbarItems.Add(deleteItem);

            // Every relative binding path in this method resolves against this instance, because
            // children inherit the page's BindingContext once they join the tree. The one
            // exception is the load-more parameter binding, which sets an explicit Source.
            BindingContext = new OrderListViewModel();

            // Row 0 (Auto) holds the tab strip, row 1 (Star) gives the list all remaining height,
            // and row 2 (Auto) holds the bottom bar. RowSpacing 0 keeps the three rows flush
            // against each other.
            var rootGrid = new Grid { RowSpacing = 0 };
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            // Tab bar
            var tabGrid = new Grid
            {
                Padding = new Thickness(10, 5),
                BackgroundColor = Color.White
            };
            Grid.SetRow(tabGrid, 0);
            // Three equal star columns give each tab one third of the strip's width.
            tabGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            tabGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            tabGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            // Local tab
            var localTab = new StackLayout { Spacing = 0 };
            Grid.SetColumn(localTab, 0);
            // The tap recognizer sits on the whole stack, so tapping either the icon or the label
            // runs the tab's command.
            var localTap = new TapGestureRecognizer();
            localTap.SetBinding(TapGestureRecognizer.CommandProperty, "TabLocalViewModel.Command");
            localTab.GestureRecognizers.Add(localTap);

            // A grid with a single cell lets the badge be drawn on top of the circular icon
            // instead of being stacked below it.
            var localIconGrid = new Grid();
            // A 32 by 32 border with a corner radius of 16, half its side, is drawn as a circle.
            var localBorder = new SfBorder
            {
                BorderColor = Color.Transparent,
                BorderWidth = 1,
                WidthRequest = 32,
                HeightRequest = 32,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                CornerRadius = new Thickness(16)
            };
            // The circle's background and the label's text color both bind to TextColor, so they
            // change color together when the tab's state changes.
            localBorder.SetBinding(SfBorder.BackgroundColorProperty, "TabLocalViewModel.TextColor");
            localBorder.Content = new Shared.Core.Widget.JIcon
            {
                FontFamily = CoreFontFamily.FontAwesome5Solid,
                FontSize = CoreFontDimen.SmallPlus,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Text = "\uF07A",
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.White
            };
            localIconGrid.Children.Add(localBorder);

            // At 16 by 16 with a corner radius of 8, the badge is a circle. The negative top (-20)
            // and right (-15) margins push it up and to the right, so it overlaps the icon's
            // corner.
            var localBadge = new BadgeView
            {
                WidthRequest = 16,
                HeightRequest = 16,
                BackgroundColor = Color.Red,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(0, -20, -15, 0),
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            // The same TabLocalViewModel.Text value supplies both the badge text and, through
            // BadgeViewVisibleConverter, its visibility. The count and whether the badge shows
            // therefore change together.
            localBadge.SetBinding(VisualElement.IsVisibleProperty, new Binding("TabLocalViewModel.Text", converter: (IValueConverter)resources["BadgeViewVisibleConverter"]));
            localBadge.SetValue(Frame.CornerRadiusProperty, 8f);
            localBadge.SetBinding(BadgeView.TextProperty, "TabLocalViewModel.Text");
            localIconGrid.Children.Add(localBadge);
            localTab.Children.Add(localIconGrid);

            var localLabel = new Label
            {
                FontSize = CoreFontDimen.Small,
                Text = CoreStrings.OrderTabNone,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            localLabel.SetBinding(Label.TextColorProperty, "TabLocalViewModel.TextColor");
            localTab.Children.Add(localLabel);
            tabGrid.Children.Add(localTab);

            // Server tab
            var serverTab = new StackLayout { Spacing = 0 };
            // The server tab has no icon grid and no badge. Its circular border goes straight into
            // the stack.
            Grid.SetColumn(serverTab, 1);
            var serverTap = new TapGestureRecognizer();
            serverTap.SetBinding(TapGestureRecognizer.CommandProperty, "TabServerViewModel.Command");
            serverTab.GestureRecognizers.Add(serverTap);

            var serverBorder = new SfBorder
            {
                BorderColor = Color.Transparent,
                BorderWidth = 1,
                WidthRequest = 32,
                HeightRequest = 32,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                CornerRadius = new Thickness(16)
            };
            serverBorder.SetBinding(SfBorder.BackgroundColorProperty, "TabServerViewModel.TextColor");
            var serverImage = new Shared.Core.Widget.JImage
            {
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = 24,
                WidthRequest = 24,
                Source = CoreImages.IcMotorbikeType,
                VerticalOptions = LayoutOptions.Center
            };
            // The tint is set to white so the image reads against the bound circle color, like the
            // font icons in the other tabs.
            serverImage.SetValue(Shared.Core.Widget.JImage.TintColorProperty, Color.White);
            serverBorder.Content = serverImage;
            serverTab.Children.Add(serverBorder);

            var serverLabel = new Label
            {
                FontSize = CoreFontDimen.Small,
                Text = CoreStrings.OrderTabPerform,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            serverLabel.SetBinding(Label.TextColorProperty, "TabServerViewModel.TextColor");
            serverTab.Children.Add(serverLabel);
            tabGrid.Children.Add(serverTab);

            // Complete tab
            var completeTab = new StackLayout { Spacing = 0 };
            Grid.SetColumn(completeTab, 2);
            var completeTap = new TapGestureRecognizer();
            completeTap.SetBinding(TapGestureRecognizer.CommandProperty, "TabCompleteViewModel.Command");
            completeTab.GestureRecognizers.Add(completeTap);

            var completeIconGrid = new Grid();
            var completeBorder = new SfBorder
            {
                BorderColor = Color.Transparent,
                BorderWidth = 1,
                WidthRequest = 32,
                HeightRequest = 32,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                CornerRadius = new Thickness(16)
            };
            // Unlike the first two tabs, this circle color and the label color further down are
            // fixed values, not bindings. Only the badge and the tap command react to the view
            // model.
            completeBorder.SetValue(SfBorder.BackgroundColorProperty, BusinessColors.MenuIconInactive);
            completeBorder.Content = new Shared.Core.Widget.JIcon
            {
                FontFamily = CoreFontFamily.FontAwesome5Solid,
                FontSize = CoreFontDimen.SmallPlus,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Text = "\uF21E",
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.White
            };
            completeIconGrid.Children.Add(completeBorder);

            var completeBadge = new BadgeView
            {
                WidthRequest = 16,
                HeightRequest = 16,
                BackgroundColor = Color.Red,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(0, -20, -15, 0),
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            completeBadge.SetBinding(VisualElement.IsVisibleProperty, new Binding("TabCompleteViewModel.Text", converter: (IValueConverter)resources["BadgeViewVisibleConverter"]));
            completeBadge.SetValue(Frame.CornerRadiusProperty, 8f);
            completeBadge.SetBinding(BadgeView.TextProperty, "TabCompleteViewModel.Text");
            completeIconGrid.Children.Add(completeBadge);
            completeTab.Children.Add(completeIconGrid);

            completeTab.Children.Add(new Label
            {
                FontSize = CoreFontDimen.Small,
                Text = CoreStrings.OrderTabComplete,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                TextColor = BusinessColors.MenuIconInactive,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            });
            tabGrid.Children.Add(completeTab);
            rootGrid.Children.Add(tabGrid);

            // Order list with wait and empty states
            var waitLayout = new Shared.Core.Widget.WaitLayout
            {
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill
            };
            // Which view the wait layout shows follows the bound WaitState. It is given two views:
            // the empty-state grid through EmptyProperty and the list through ContentView.
            Grid.SetRow(waitLayout, 1);
            waitLayout.SetBinding(Shared.Core.Widget.WaitLayout.StateProperty, "WaitState");

            var emptyGrid = new Grid
            {
                Padding = new Thickness(0),
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill,
                BackgroundColor = Color.WhiteSmoke
            };
            var emptyContent = new Grid
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(16),
                RowSpacing = 10
            };
            // The first row is a fixed 192 units to match the image's 192 by 192 request. The
            // message and the button follow in auto-sized rows.
            emptyContent.RowDefinitions.Add(new RowDefinition { Height = new GridLength(192) });
            emptyContent.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            emptyContent.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var emptyImage = new Image
            {
                Source = CoreImages.IcNoResult,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 192,
                WidthRequest = 192
            };
            Grid.SetRow(emptyImage, 0);
            emptyContent.Children.Add(emptyImage);

            var emptyLabel = new Label
            {
                FontSize = 20,
                LineBreakMode = LineBreakMode.WordWrap,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(emptyLabel, 1);
            // The message text and, further down, the button's command both come from
            // Property.EmptyViewModel, so the view model controls what the empty state says and
            // what its button does.
            emptyLabel.SetBinding(Label.TextProperty, "Property.EmptyViewModel.Text");
            emptyContent.Children.Add(emptyLabel);

            var emptyButton = new Shared.Core.Widget.IconTextButton
            {
                HeightRequest = 40,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = CoreColors.Second
            };
            Grid.SetRow(emptyButton, 2);
            Grid.SetColumn(emptyButton, 0);
            emptyButton.SetValue(Shared.Core.Widget.IconTextButton.IconTextProperty, "\uF217");
            emptyButton.SetValue(Shared.Core.Widget.IconTextButton.IconColorProperty, Color.White);
            // The corner radius is set through Frame.CornerRadiusProperty as a float (8f), the
            // same way it is set on the badges.
            emptyButton.SetValue(Frame.CornerRadiusProperty, 8f);
            emptyButton.SetValue(Shared.Core.Widget.IconTextButton.IconSizeProperty, CoreFontDimen.MediumPlus);
            emptyButton.SetValue(Shared.Core.Widget.IconTextButton.TextSizeProperty, CoreFontDimen.MediumPlus);
            emptyButton.SetValue(Shared.Core.Widget.IconTextButton.TextProperty, CoreStrings.BtnAddCardContinue);
            emptyButton.SetValue(Shared.Core.Widget.IconTextButton.TextColorProperty, Color.White);
            emptyButton.SetValue(Shared.Core.Widget.IconTextButton.AllCapsProperty, true);
            emptyButton.SetValue(Shared.Core.Widget.IconTextButton.OrientationProperty, StackOrientation.Horizontal);
            emptyButton.SetBinding(Shared.Core.Widget.IconTextButton.CommandProperty, "Property.EmptyViewModel.Command");
            emptyButton.SetValue(Shared.Core.Widget.IconTextButton.TextAttributesProperty, FontAttributes.Bold);
            emptyContent.Children.Add(emptyButton);
            emptyGrid.Children.Add(emptyContent);
            waitLayout.SetValue(Shared.Core.Widget.WaitLayout.EmptyProperty, emptyGrid);

            // AutoFitMode.Height sizes each row to its content. SingleDeselect lets a second tap
            // on the selected row clear the selection.
            var listView = new SfListView
            {
                AutoFitMode = AutoFitMode.Height,
                SelectionBackgroundColor = CoreColors.Primary,
                SelectionMode = Syncfusion.ListView.XForms.SelectionMode.SingleDeselect,
                AllowSwiping = true
            };
            // Stored so that other members of the partial class can reach the list view instance.
            SfListViewName = listView;
            listView.SetBinding(SfListView.ItemsSourceProperty, "DataSet");
            listView.SetBinding(SfListView.TapCommandProperty, "ListViewTapCommand");
            // The binding has no path and its Source is the list itself, so the load-more command
            // parameter is the SfListView rather than a view-model value.
            listView.SetBinding(SfListView.LoadMoreCommandParameterProperty, new Binding { Source = listView });
            // DataTemplate calls LoadDataTemplate whenever the list needs a new row view.
            listView.ItemTemplate = new DataTemplate(LoadDataTemplate);
            waitLayout.ContentView = listView;
            rootGrid.Children.Add(waitLayout);

            // Bottom bar
            var bottomGrid = new Grid
            {
                HeightRequest = 48,
                VerticalOptions = LayoutOptions.EndAndExpand,
                ColumnSpacing = 0,
                BackgroundColor = BusinessColors.OrderSelectAll
            };
            Grid.SetRow(bottomGrid, 2);
            // The whole bar is shown or hidden by VisibleWaitViewStateSuccessConverter's result
            // for WaitState, the same value that drives the wait layout above.
            bottomGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("WaitState", converter: (IValueConverter)resources["VisibleWaitViewStateSuccessConverter"]));
            // Column 0 (Auto) holds select-all and column 1 (1 unit) holds the divider. Column 2
            // (Star) is shared by the add-card and total stacks, and column 3 gets its width from
            // a binding.
            bottomGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            bottomGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1) });
            bottomGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            var acceptColumn = new ColumnDefinition();
            // The converter receives AcceptButton.IsVisible with the string "120" as its parameter
            // and returns the column width. The column's size therefore follows the same flag that
            // shows acceptStack.
            acceptColumn.SetBinding(ColumnDefinition.WidthProperty, new Binding("Property.AcceptButton.IsVisible", converter: (IValueConverter)resources["VisibilityCellGridConverter"], converterParameter: "120"));
            bottomGrid.ColumnDefinitions.Add(acceptColumn);

            var selectAllStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Spacing = 3,
                Padding = new Thickness(8, 0)
            };
            Grid.SetColumn(selectAllStack, 0);
            var selectAllTap = new TapGestureRecognizer();
            selectAllTap.SetBinding(TapGestureRecognizer.CommandProperty, "Property.SelectedAll.Command");
            selectAllStack.GestureRecognizers.Add(selectAllTap);

            var selectAllIcon = new Label
            {
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = CoreFontDimen.MediumPlus,
                TextColor = Color.White
            };
            selectAllIcon.SetBinding(VisualElement.IsVisibleProperty, "Property.SelectedAll.IsVisible");
            // The icon's font family and glyph both come from IsChecked through two converters, so
            // checking or unchecking swaps them together.
            selectAllIcon.SetBinding(Label.FontFamilyProperty, new Binding("Property.SelectedAll.IsChecked", converter: (IValueConverter)resources["IconFontFamilyConverter"]));
            selectAllIcon.SetBinding(Label.TextProperty, new Binding("Property.SelectedAll.IsChecked", converter: (IValueConverter)resources["IconCheckSquareConverter"]));
            selectAllStack.Children.Add(selectAllIcon);

            // The spans are the label text, "(", the bound Count and ")". With Count at 3, the
            // label reads the select-all text followed by "(3)". Count binds at the view model's
            // root, not under Property.
            var selectAllText = new FormattedString();
            selectAllText.Spans.Add(new Span { FontAttributes = FontAttributes.Bold, FontSize = CoreFontDimen.MediumPlus, Text = CoreStrings.MyShoppingCardSelectAll });
            selectAllText.Spans.Add(new Span { FontAttributes = FontAttributes.Bold, FontSize = CoreFontDimen.MediumPlus, Text = "(" });
            var countSpan = new Span { FontAttributes = FontAttributes.Bold, FontSize = CoreFontDimen.MediumPlus };
            countSpan.SetBinding(Span.TextProperty, "Count");
            selectAllText.Spans.Add(countSpan);
            selectAllText.Spans.Add(new Span { FontAttributes = FontAttributes.Bold, FontSize = CoreFontDimen.MediumPlus, Text = ")" });
            // MaxLines 1 with TailTruncation keeps the label on one line inside the auto-width
            // column.
            selectAllStack.Children.Add(new Label
            {
                LineBreakMode = LineBreakMode.TailTruncation,
                VerticalTextAlignment = TextAlignment.Center,
                MaxLines = 1,
                TextColor = Color.White,
                FormattedText = selectAllText
            });
            bottomGrid.Children.Add(selectAllStack);

            var divider = new Shared.Core.Widget.VDivider { BackgroundColor = Color.White };
            Grid.SetColumn(divider, 1);
            bottomGrid.Children.Add(divider);

            // The add-card stack and the total stack both sit in column 2. Their visibility is
            // driven by one flag, one stack through InvertBooleanConverter and the other directly.
            // When TotalMoney.IsVisible is true the total shows and the add-card stack is hidden.
            // When it is false the reverse happens.
            var addCardStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                BackgroundColor = CoreColors.Second
            };
            Grid.SetColumn(addCardStack, 2);
            addCardStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("Property.TotalMoney.IsVisible", converter: (IValueConverter)resources["InvertBooleanConverter"]));
            var addCardTap = new TapGestureRecognizer();
            addCardTap.SetBinding(TapGestureRecognizer.CommandProperty, "Property.AddCardButton.Command");
            addCardStack.GestureRecognizers.Add(addCardTap);

            var addCardText = new FormattedString();
            // The icon span uses its own font family, and the plain space span separates it from
            // the bold button text.
            addCardText.Spans.Add(new Span { FontFamily = CoreFontFamily.FontAwesome5ProLight, Text = "\uF217", FontSize = CoreFontDimen.MediumPlus });
            addCardText.Spans.Add(new Span { Text = " " });
            addCardText.Spans.Add(new Span { Text = CoreStrings.BtnCreateOrder, FontAttributes = FontAttributes.Bold, FontSize = CoreFontDimen.MediumPlus });
            addCardStack.Children.Add(new Label
            {
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FormattedText = addCardText
            });
            bottomGrid.Children.Add(addCardStack);

            var totalStack = new StackLayout { BackgroundColor = CoreColors.Primary };
            Grid.SetColumn(totalStack, 2);
            totalStack.SetBinding(VisualElement.IsVisibleProperty, "Property.TotalMoney.IsVisible");
            // The right margin of 30 keeps the right-aligned amount clear of the column edge.
            // MaxLines 2 lets a long amount wrap once before it is truncated.
            var totalLabel = new Label
            {
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontAttributes = FontAttributes.Bold,
                MaxLines = 2,
                Margin = new Thickness(8, 0, 30, 0),
                LineBreakMode = LineBreakMode.TailTruncation,
                FontSize = CoreFontDimen.MediumPlus
            };
            // The raw TotalMoney.Text passes through MoneyConverter before it is shown.
            totalLabel.SetBinding(Label.TextProperty, new Binding("Property.TotalMoney.Text", converter: (IValueConverter)resources["MoneyConverter"]));
            totalStack.Children.Add(totalLabel);
            bottomGrid.Children.Add(totalStack);

            var acceptStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                BackgroundColor = CoreColors.Primary
            };
            Grid.SetColumn(acceptStack, 3);
            // The same AcceptButton.IsVisible flag also sets column 3's width, so when the stack
            // is hidden its column width comes from the same converter call.
            acceptStack.SetBinding(VisualElement.IsVisibleProperty, "Property.AcceptButton.IsVisible");
            var acceptTap = new TapGestureRecognizer();
            acceptTap.SetBinding(TapGestureRecognizer.CommandProperty, "Property.AcceptButton.Command");
            acceptStack.GestureRecognizers.Add(acceptTap);

            // The spans build the buy text followed by the bound AcceptButton.Text in parentheses.
            // A Text of "2" gives the buy label followed by "(2)".
            var acceptText = new FormattedString();
            acceptText.Spans.Add(new Span { Text = CoreStrings.BtnBuy });
            acceptText.Spans.Add(new Span { Text = "(" });
            var acceptCountSpan = new Span();
            acceptCountSpan.SetBinding(Span.TextProperty, "Property.AcceptButton.Text");
            acceptText.Spans.Add(acceptCountSpan);
            acceptText.Spans.Add(new Span { Text = ")" });
            acceptStack.Children.Add(new Label
            {
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontAttributes = FontAttributes.Bold,
                FontSize = CoreFontDimen.MediumPlus,
                FormattedText = acceptText
            });
            bottomGrid.Children.Add(acceptStack);
            rootGrid.Children.Add(bottomGrid);

            // Content is assigned only after the whole tree is built, so the page receives the
            // finished layout in one step.
            Content = rootGrid;
}
}
}
