// Stand-in for Syncfusion.XForms.TabView: tab items keep their content in the tree, only the selected one is visible;
// the host or a test selects a tab through SelectedIndex or SendTabItemTapped.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace Syncfusion.XForms.TabView
{
    public enum TabDisplayMode
    {
        Text,
        Image,
        ImageWithText,
        NoHeader
    }

    public enum TabHeaderPosition
    {
        Top,
        Bottom
    }

    public enum SelectionIndicatorPosition
    {
        Top,
        Bottom,
        Fill
    }

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(int index)
        {
            Index = index;
        }

        public int Index { get; }
    }

    public class TabItemTappedEventArgs : EventArgs
    {
    }

    public class SelectionIndicatorSettings : BindableObject
    {
        public static readonly BindableProperty ColorProperty =
            BindableProperty.Create(nameof(Color), typeof(Color), typeof(SelectionIndicatorSettings), Color.Default);

        public static readonly BindableProperty PositionProperty = BindableProperty.Create(nameof(Position),
            typeof(SelectionIndicatorPosition), typeof(SelectionIndicatorSettings), SelectionIndicatorPosition.Bottom);

        public static readonly BindableProperty StrokeThicknessProperty =
            BindableProperty.Create(nameof(StrokeThickness), typeof(double), typeof(SelectionIndicatorSettings), 2d);

        public Color Color { get => (Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }

        public SelectionIndicatorPosition Position { get => (SelectionIndicatorPosition)GetValue(PositionProperty); set => SetValue(PositionProperty, value); }

        public double StrokeThickness { get => (double)GetValue(StrokeThicknessProperty); set => SetValue(StrokeThicknessProperty, value); }
    }

    public class SfTabItem : ContentView
    {
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(SfTabItem), string.Empty);

        public static readonly BindableProperty TitleFontColorProperty =
            BindableProperty.Create(nameof(TitleFontColor), typeof(Color), typeof(SfTabItem), Color.Default);

        public static readonly BindableProperty TitleFontSizeProperty =
            BindableProperty.Create(nameof(TitleFontSize), typeof(double), typeof(SfTabItem), 14d);

        public static readonly BindableProperty SelectionColorProperty =
            BindableProperty.Create(nameof(SelectionColor), typeof(Color), typeof(SfTabItem), Color.Default);

        public static readonly BindableProperty HeaderContentProperty = BindableProperty.Create(nameof(HeaderContent),
            typeof(View), typeof(SfTabItem), null,
            propertyChanged: (b, o, n) =>
            {
                if (n is View header) SetInheritedBindingContext(header, b.BindingContext);
            });

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }

        public Color TitleFontColor { get => (Color)GetValue(TitleFontColorProperty); set => SetValue(TitleFontColorProperty, value); }

        public double TitleFontSize { get => (double)GetValue(TitleFontSizeProperty); set => SetValue(TitleFontSizeProperty, value); }

        public Color SelectionColor { get => (Color)GetValue(SelectionColorProperty); set => SetValue(SelectionColorProperty, value); }

        public View HeaderContent { get => (View)GetValue(HeaderContentProperty); set => SetValue(HeaderContentProperty, value); }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (HeaderContent != null) SetInheritedBindingContext(HeaderContent, BindingContext);
        }
    }

    public class TabItemCollection : ObservableCollection<SfTabItem>
    {
    }

    [ContentProperty(nameof(Items))]
    public class SfTabView : ContentView
    {
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex),
            typeof(int), typeof(SfTabView), 0, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((SfTabView)b).OnSelectedIndexChanged((int)n));

        public static readonly BindableProperty DisplayModeProperty =
            BindableProperty.Create(nameof(DisplayMode), typeof(TabDisplayMode), typeof(SfTabView), TabDisplayMode.Text);

        public static readonly BindableProperty EnableSwipingProperty =
            BindableProperty.Create(nameof(EnableSwiping), typeof(bool), typeof(SfTabView), true);

        public static readonly BindableProperty TabHeaderPositionProperty =
            BindableProperty.Create(nameof(TabHeaderPosition), typeof(TabHeaderPosition), typeof(SfTabView), TabHeaderPosition.Top);

        public static readonly BindableProperty VisibleHeaderCountProperty =
            BindableProperty.Create(nameof(VisibleHeaderCount), typeof(double), typeof(SfTabView), -1d);

        public static readonly BindableProperty SelectionIndicatorSettingsProperty = BindableProperty.Create(
            nameof(SelectionIndicatorSettings), typeof(SelectionIndicatorSettings), typeof(SfTabView), null,
            defaultValueCreator: b => new SelectionIndicatorSettings());

        /// <summary>
        /// Only the tab items' own views go into this grid, so no header strip is drawn: Title,
        /// HeaderContent, DisplayMode, TabHeaderPosition, VisibleHeaderCount and the indicator
        /// settings are only stored, and EnableSwiping has no gesture behind it, whereas
        /// Syncfusion's tab view draws a header bar from them and switches tabs on swipe.
        /// </summary>
        private readonly Grid _host = new Grid();
        private TabItemCollection _items;

        public SfTabView()
        {
            Content = _host;
            Items = new TabItemCollection();
        }

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        public event EventHandler<TabItemTappedEventArgs> TabItemTapped;

        public TabItemCollection Items
        {
            get => _items;
            set
            {
                if (_items != null) _items.CollectionChanged -= OnItemsChanged;
                _items = value ?? new TabItemCollection();
                _items.CollectionChanged += OnItemsChanged;
                SyncItems();
            }
        }

        public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }

        public TabDisplayMode DisplayMode { get => (TabDisplayMode)GetValue(DisplayModeProperty); set => SetValue(DisplayModeProperty, value); }

        public bool EnableSwiping { get => (bool)GetValue(EnableSwipingProperty); set => SetValue(EnableSwipingProperty, value); }

        public TabHeaderPosition TabHeaderPosition { get => (TabHeaderPosition)GetValue(TabHeaderPositionProperty); set => SetValue(TabHeaderPositionProperty, value); }

        public double VisibleHeaderCount { get => (double)GetValue(VisibleHeaderCountProperty); set => SetValue(VisibleHeaderCountProperty, value); }

        public SelectionIndicatorSettings SelectionIndicatorSettings
        {
            get => (SelectionIndicatorSettings)GetValue(SelectionIndicatorSettingsProperty);
            set => SetValue(SelectionIndicatorSettingsProperty, value);
        }

        /// <summary>The user taps the header of tab <paramref name="index"/>: raises TabItemTapped, then selects it.</summary>
        public void SendTabItemTapped(int index)
        {
            TabItemTapped?.Invoke(this, new TabItemTappedEventArgs());
            SelectedIndex = index;
        }

        private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e) => SyncItems();

        private void SyncItems()
        {
            _host.Children.Clear();
            foreach (var item in _items) _host.Children.Add(item);
            UpdateVisibility();
        }

        private void OnSelectedIndexChanged(int index)
        {
            UpdateVisibility();
            if (_items == null || index < 0 || index >= _items.Count) return;
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(index));
        }

        private void UpdateVisibility()
        {
            for (var i = 0; i < _items.Count; i++) _items[i].IsVisible = i == SelectedIndex;
        }
    }
}
