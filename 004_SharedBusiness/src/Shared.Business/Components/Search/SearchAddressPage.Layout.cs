/*
 * Builds the address search page's whole view tree in code, with no XAML, and binds it to a new
 * SearchAddressPageViewModel. Every binding is a string path resolved against that view model,
 * which child views inherit as their BindingContext. Rows hold a search entry, a map-selection
 * row, three swipeable favorite rows, and finally an autocomplete list and a priority history list
 * that share the last grid row. Which of those two shows depends only on their bound IsVisible
 * values. CreateAddressHistoryView and CreateSwipeAction build each favorite row from one
 * binding-path prefix.
 */
using Shared.Core.Behavior;
using Shared.Core.Converter;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using BusinessColors = Shared.Business.Resources.Colors;
using ListViewForms = Syncfusion.ListView.XForms;

namespace Shared.Business.Components.Search
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchAddressPage : LfContentPage
    {
        /// <summary>
        /// Set to this and registered in the name scope as "MyPageName", so the page can be found
        /// by that name.
        /// </summary>
        private SearchAddressPage MyPageName;
        private JEntry EtAddress;

        public SearchAddressPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Resources must be filled before the map-selection row is built, because that row looks
        /// up InvertBooleanConverter by key. Without it, the lookup would throw.
        /// </summary>
        private void InitializeComponent()
        {
            EtAddress = new JEntry();

            var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("MyPageName", this);
            if (StyleId == null)
            {
                StyleId = "MyPageName";
            }
            nameScope.RegisterName("EtAddress", EtAddress);
            if (EtAddress.StyleId == null)
            {
                EtAddress.StyleId = "EtAddress";
            }
            MyPageName = this;

            Resources = new ResourceDictionary();
            Resources.Add("InvertBooleanConverter", new InvertBooleanConverter());
            SetBinding(TitleProperty, "ViewKind.Title");
            NavigationPage.SetHasNavigationBar(this, true);
            BindingContext = new SearchAddressPageViewModel();

            var pinToolbarItem = new BindableToolbarItem();
            pinToolbarItem.SetBinding(MenuItem.CommandProperty, "SelectGymAddressCommand");
            pinToolbarItem.SetBinding(BindableToolbarItem.IsVisibleProperty, "IsToolbarPin");
            pinToolbarItem.IconImageSource = new FontImageSource
            {
                Glyph = "\uF276",
                FontFamily = FontFamilyCore.FontAwesome5Solid,
                Size = 24,
                Color = Color.White
            };
            ToolbarItems.Add(pinToolbarItem);

            var rootGrid = new Grid { RowSpacing = 0, VerticalOptions = LayoutOptions.FillAndExpand };
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            // Search bar
            var searchBarGrid = new Grid { RowSpacing = 0, BackgroundColor = Color.White };
            searchBarGrid.RowDefinitions.Add(new RowDefinition { Height = 45 });
            searchBarGrid.RowDefinitions.Add(new RowDefinition { Height = 1 });

            var searchRowGrid = new Grid { HeightRequest = 45 };
            searchRowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            searchRowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            searchRowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var searchIcon = new JIcon
            {
                Padding = new Thickness(16, 0),
                FontFamily = FontFamilyCore.FontAwesome5Solid,
                Size = 25,
                TextIcon = "\uF21D",
                VerticalOptions = LayoutOptions.Center,
                Color = Colors.Primary
            };
            Grid.SetColumn(searchIcon, 0);
            searchRowGrid.Children.Add(searchIcon);

            var entryLayout = new StackLayout { VerticalOptions = LayoutOptions.Center };
            Grid.SetColumn(entryLayout, 1);
            EtAddress.FontSize = 16;
            EtAddress.SetBinding(Entry.PlaceholderProperty, "ViewKind.PlaceHolder");
            EtAddress.SetBinding(Entry.TextProperty, "AutoCompleteVm.SearchText.Text");
            EtAddress.TextColor = BusinessColors.TextColorDark;
            var textChangedBehavior = new EventToCommandBehavior();
            textChangedBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "AutoCompleteVm.TextChangeCommand");
            textChangedBehavior.SetBinding(EventToCommandBehavior.CommandParameterProperty, new Binding("Text", source: EtAddress));
            textChangedBehavior.SetValue(EventToCommandBehavior.EventNameProperty, "TextChanged");
            EtAddress.Behaviors.Add(textChangedBehavior);
            entryLayout.Children.Add(EtAddress);
            searchRowGrid.Children.Add(entryLayout);

            var microphoneIcon = new JIcon
            {
                VerticalOptions = LayoutOptions.Center,
                Padding = new Thickness(16, 0),
                TextIcon = "\uF130",
                Size = 18
            };
            Grid.SetColumn(microphoneIcon, 2);
            microphoneIcon.SetBinding(Label.TextColorProperty, "AutoCompleteVm.SearchText.TinColor");
            microphoneIcon.SetBinding(VisualElement.IsVisibleProperty, "AutoCompleteVm.VisibilitySearchIcon");
            microphoneIcon.SetBinding(VisualElement.IsEnabledProperty, "AutoCompleteVm.MicrophoneIcon.IsEnable");
            microphoneIcon.SetBinding(Label.FontFamilyProperty, "AutoCompleteVm.SearchText.IconFontFamily");
            microphoneIcon.GestureRecognizers.Add(CreateTap("AutoCompleteVm.MicrophoneIcon.Command"));
            searchRowGrid.Children.Add(microphoneIcon);

            var clearIcon = new JIcon
            {
                Padding = new Thickness(16, 0),
                FontFamily = FontFamilyCore.FontAwesome5ProLight,
                Size = 24,
                TextIcon = "\uF00D",
                VerticalOptions = LayoutOptions.Center,
                Color = Colors.Primary
            };
            Grid.SetColumn(clearIcon, 2);
            clearIcon.SetBinding(VisualElement.IsVisibleProperty, "AutoCompleteVm.DeleteAddressViewModel.IsVisible");
            clearIcon.GestureRecognizers.Add(CreateTap("AutoCompleteVm.DeleteAddressViewModel.Command"));
            searchRowGrid.Children.Add(clearIcon);

            searchBarGrid.Children.Add(searchRowGrid);

            var searchDivider = new HDivider { VerticalOptions = LayoutOptions.EndAndExpand };
            Grid.SetColumn(searchDivider, 0);
            Grid.SetRow(searchDivider, 1);
            searchBarGrid.Children.Add(searchDivider);
            rootGrid.Children.Add(searchBarGrid);

            // Select on map
            var selectOnMapGrid = new Grid { Padding = new Thickness(10, 5) };
            Grid.SetRow(selectOnMapGrid, 1);
            selectOnMapGrid.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("IsToolbarPin", converter: (IValueConverter)Resources["InvertBooleanConverter"]));
            selectOnMapGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = 40 });
            selectOnMapGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            selectOnMapGrid.GestureRecognizers.Add(CreateTap("SelectGymAddressCommand"));

            var mapIconFrame = new JFrame
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                BackgroundColor = Colors.CGrayLight,
                WidthRequest = 36,
                HeightRequest = 36,
                CornerRadius = 18,
                Content = new Label
                {
                    FontFamily = FontFamilyCore.FontAwesome5ProLight,
                    Text = "\uF3C5",
                    FontSize = 20,
                    VerticalTextAlignment = TextAlignment.Center,
                    TextColor = Color.Black,
                    HorizontalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                }
            };
            Grid.SetColumn(mapIconFrame, 0);
            selectOnMapGrid.Children.Add(mapIconFrame);

            var selectOnMapLayout = new StackLayout { HorizontalOptions = LayoutOptions.Fill, Spacing = 0 };
            Grid.SetColumn(selectOnMapLayout, 1);
            selectOnMapLayout.Children.Add(new Label
            {
                Text = Strings.SearchSelectOnMap,
                FontSize = FontDimen.Medium,
                TextColor = BusinessColors.TextColorDark,
                VerticalOptions = LayoutOptions.CenterAndExpand
            });
            selectOnMapGrid.Children.Add(selectOnMapLayout);
            rootGrid.Children.Add(selectOnMapGrid);

            // Favorite addresses
            var favoriteGrid = new Grid
            {
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.Fill,
                RowSpacing = 0
            };
            favoriteGrid.SetBinding(VisualElement.IsVisibleProperty, "ViewKind.IsVisibleFavorite");
            Grid.SetRow(favoriteGrid, 2);
            favoriteGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            favoriteGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            favoriteGrid.RowDefinitions.Add(new RowDefinition { Height = 1 });
            favoriteGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            favoriteGrid.RowDefinitions.Add(new RowDefinition { Height = 1 });
            favoriteGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var moreAddressGrid = new Grid
            {
                BackgroundColor = BusinessColors.ColorGrayLight,
                Padding = new Thickness(10, 0)
            };
            Grid.SetRow(moreAddressGrid, 0);
            moreAddressGrid.SetBinding(VisualElement.IsVisibleProperty, "MoreAddress.IsVisible");
            moreAddressGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            moreAddressGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            moreAddressGrid.GestureRecognizers.Add(CreateTap("MoreAddress.Command"));
            moreAddressGrid.Children.Add(new Label
            {
                Text = Strings.PlacePriorityTitle,
                FontAttributes = FontAttributes.Bold,
                FontSize = FontDimen.Body,
                TextColor = Color.Black
            });
            var moreAddressIcon = new JIcon
            {
                FontFamily = FontFamilyCore.FontAwesome5ProLight,
                Size = 18,
                TextColor = Color.Black,
                TextIcon = "\uF061",
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(moreAddressIcon, 1);
            moreAddressGrid.Children.Add(moreAddressIcon);
            favoriteGrid.Children.Add(moreAddressGrid);

            var homeAddressView = CreateAddressHistoryView("HomeAddressHistory", "\uF015", FontDimen.SmallPlus, true);
            Grid.SetRow(homeAddressView, 1);
            favoriteGrid.Children.Add(homeAddressView);

            var homeDivider = new HDivider { Color = BusinessColors.ColorGrayLight };
            Grid.SetRow(homeDivider, 2);
            favoriteGrid.Children.Add(homeDivider);

            var workAddressView = CreateAddressHistoryView("WorkAddressHistory", "\uF1AD", FontDimen.Small, false);
            Grid.SetRow(workAddressView, 3);
            favoriteGrid.Children.Add(workAddressView);

            var workDivider = new HDivider { Color = BusinessColors.ColorGrayLight };
            Grid.SetRow(workDivider, 4);
            favoriteGrid.Children.Add(workDivider);

            var schoolAddressView = CreateAddressHistoryView("SchoolAddressHistory", "\uF549", FontDimen.Small, false);
            Grid.SetRow(schoolAddressView, 5);
            favoriteGrid.Children.Add(schoolAddressView);

            rootGrid.Children.Add(favoriteGrid);

            // Autocomplete results
            var autoCompleteGrid = new Grid { VerticalOptions = LayoutOptions.FillAndExpand };
            Grid.SetRow(autoCompleteGrid, 3);
            autoCompleteGrid.SetBinding(VisualElement.IsVisibleProperty, "AutoCompleteVm.VisibilityListView");

            var autoCompleteListView = new ListViewForms.SfListView
            {
                AutoFitMode = ListViewForms.AutoFitMode.Height,
                SelectionBackgroundColor = Colors.Primary,
                SelectionMode = ListViewForms.SelectionMode.Multiple
            };
            autoCompleteListView.SetBinding(ListViewForms.SfListView.ItemsSourceProperty, "AutoCompleteVm.DataSet");
            autoCompleteListView.SetBinding(ListViewForms.SfListView.TapCommandProperty, "ItemTapCommand");
            var autoCompleteTemplate = new DataTemplate();
            ((IDataTemplate)autoCompleteTemplate).LoadTemplate = new AutoCompleteItemTemplate
            {
                parentValues = new object[] { autoCompleteTemplate, autoCompleteListView, autoCompleteGrid, rootGrid, this },
                root = this
            }.LoadDataTemplate;
            autoCompleteListView.ItemTemplate = autoCompleteTemplate;
            autoCompleteGrid.Children.Add(autoCompleteListView);
            rootGrid.Children.Add(autoCompleteGrid);

            // Priority address history
            var priorityScrollView = new ScrollView();
            priorityScrollView.SetBinding(VisualElement.IsVisibleProperty, "AddressHistoryPriority.IsVisible");
            Grid.SetRow(priorityScrollView, 3);

            var priorityGrid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0,
                BackgroundColor = Color.White
            };
            priorityGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            priorityGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var priorityListView = new ListViewForms.SfListView
            {
                AllowSwiping = true,
                ItemSize = 60,
                SelectionBackgroundColor = Colors.Primary
            };
            Grid.SetRow(priorityListView, 0);
            priorityListView.SetBinding(VisualElement.HeightRequestProperty, "AddressHistoryPriority.HeightRequest");
            priorityListView.SetBinding(ListViewForms.SfListView.ItemsSourceProperty, "AddressHistoryPriority.DataSet");
            priorityListView.SetValue(Layout.PaddingProperty, new Thickness(0));
            priorityListView.SetBinding(ListViewForms.SfListView.TapCommandProperty, "AddressHistoryPriority.TapCommand");

            var prioritySwipeTemplate = new DataTemplate();
            ((IDataTemplate)prioritySwipeTemplate).LoadTemplate = new PrioritySwipeTemplate
            {
                parentValues = new object[] { prioritySwipeTemplate, priorityListView, priorityGrid, priorityScrollView, rootGrid, this },
                root = this
            }.LoadDataTemplate;
            priorityListView.RightSwipeTemplate = prioritySwipeTemplate;

            var priorityItemTemplate = new DataTemplate();
            ((IDataTemplate)priorityItemTemplate).LoadTemplate = new PriorityItemTemplate
            {
                parentValues = new object[] { priorityItemTemplate, priorityListView, priorityGrid, priorityScrollView, rootGrid, this },
                root = this
            }.LoadDataTemplate;
            priorityListView.ItemTemplate = priorityItemTemplate;

            priorityGrid.Children.Add(priorityListView);
            priorityScrollView.Content = priorityGrid;
            rootGrid.Children.Add(priorityScrollView);

            Content = rootGrid;
        }

        private static TapGestureRecognizer CreateTap(string commandPath)
        {
            var tap = new TapGestureRecognizer();
            // Nothing is bound yet when the recognizer is created; the path resolves once the
            // recognizer inherits the page's view model.
            tap.SetBinding(TapGestureRecognizer.CommandProperty, commandPath);
            return tap;
        }

        /// <summary>
        /// The prefix picks the view-model object for all bindings. For example,
        /// "WorkAddressHistory" binds WorkAddressHistory.EditCommand, .RemoveCommand, .AddCommand,
        /// .Text and .AddressDisplay. Only the home row passes true for framedActions.
        /// </summary>
        private static SwipeView CreateAddressHistoryView(string source, string glyph, double addressFontSize, bool framedActions)
        {
            var swipeItems = new SwipeItems();
            swipeItems.Add(CreateSwipeAction(source + ".EditCommand", Color.FromHex("#009EDA"),
                new JIcon { TextColor = Color.White, TextIcon = "\uF044" }, framedActions));
            swipeItems.Add(CreateSwipeAction(source + ".RemoveCommand", Color.Red,
                new JIcon { Color = Color.White, TextIcon = "\uF2ED" }, framedActions));

            var contentGrid = new Grid { Padding = new Thickness(10) };
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = 60 });
            // A tap on the row body runs AddCommand, while the swipe actions run EditCommand and
            // RemoveCommand.
            contentGrid.GestureRecognizers.Add(CreateTap(source + ".AddCommand"));

            var iconFrame = new JFrame
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                BackgroundColor = Color.Transparent,
                WidthRequest = 36,
                HeightRequest = 36,
                CornerRadius = 18
            };
            iconFrame.SetValue(JFrame.BorderColorProperty, Colors.Primary);
            iconFrame.SetValue(JFrame.BorderWidthProperty, 1f);
            iconFrame.Content = new JIcon
            {
                FontFamily = FontFamilyCore.FontAwesome5Solid,
                TextIcon = glyph,
                Color = Colors.Primary,
                FontSize = 18,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetColumn(iconFrame, 0);
            contentGrid.Children.Add(iconFrame);

            var textLayout = new StackLayout { HorizontalOptions = LayoutOptions.Fill, Spacing = 0 };
            Grid.SetColumn(textLayout, 1);
            var titleLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = FontDimen.Body,
                TextColor = BusinessColors.TextColorDark
            };
            titleLabel.SetBinding(Label.TextProperty, source + ".Text");
            textLayout.Children.Add(titleLabel);
            var addressLabel = new Label
            {
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation,
                FontSize = addressFontSize,
                TextColor = BusinessColors.TextColorDark
            };
            addressLabel.SetBinding(Label.TextProperty, source + ".AddressDisplay");
            textLayout.Children.Add(addressLabel);
            contentGrid.Children.Add(textLayout);

            // The two actions are placed in RightItems, so they appear when the row is swiped.
            return new SwipeView { RightItems = swipeItems, Content = contentGrid };
        }

        /// <summary>
        /// Changes the caller's icon in place: it overwrites the font family, the size and the
        /// centering, and keeps the caller's glyph and color.
        /// </summary>
        private static SwipeItemView CreateSwipeAction(string commandPath, Color background, JIcon icon, bool framed)
        {
            icon.FontFamily = FontFamilyCore.FontAwesome5ProLight;
            icon.Size = 24;
            icon.HorizontalOptions = LayoutOptions.Center;
            icon.VerticalOptions = LayoutOptions.Center;

            View container;
            // A JFrame can hold only one Content, so the icon goes into it directly. The other
            // branch puts the icon in a Grid instead.
            if (framed)
            {
                container = new JFrame { Content = icon };
            }
            else
            {
                container = new Grid { Children = { icon } };
            }
            // These settings apply to either container type, which is why they come after the
            // branch.
            container.BackgroundColor = background;
            container.WidthRequest = 50;
            container.HorizontalOptions = LayoutOptions.Fill;
            container.VerticalOptions = LayoutOptions.Fill;

            var swipeAction = new SwipeItemView { Content = container };
            swipeAction.SetBinding(SwipeItemView.CommandProperty, commandPath);
            return swipeAction;
        }
    }
}
