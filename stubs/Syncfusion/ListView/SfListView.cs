// Stand-in for Syncfusion.SfListView.XForms: items are created from ItemTemplate for each record of ItemsSource
// (grouped through DataSource); the host or a test taps one with SendItemTapped. Where AllowSwiping is set, each record
// stands in a SwipeView whose item is its view built from RightSwipeTemplate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;

namespace Syncfusion.ListView.XForms
{
    /// <summary>
    /// The tap path and the building of views from templates work here, but the rest of the library
    /// control's behaviour does not. Every display item gets a view in one plain vertical
    /// StackLayout, whereas the library control virtualizes its items, scrolls, and selects and
    /// lays out items by its own settings.
    /// </summary>
    public enum SelectionMode
    {
        None,
        Single,
        SingleDeselect,
        Multiple
    }

    public enum TouchGesture
    {
        Tap,
        DoubleTap,
        Hold
    }

    public enum AutoFitMode
    {
        None,
        Height,
        DynamicHeight
    }

    public enum LoadMoreOption
    {
        None,
        Manual,
        Auto,
        AutoOnScroll
    }

    public enum Orientation
    {
        Vertical,
        Horizontal
    }

    public enum ItemType
    {
        Record,
        GroupHeader,
        Header,
        Footer,
        LoadMore
    }

    public class ItemTappedEventArgs : EventArgs
    {
        public ItemTappedEventArgs(object itemData, ItemType itemType)
        {
            ItemData = itemData;
            ItemType = itemType;
        }

        public object ItemData { get; }

        public ItemType ItemType { get; }
    }

    public abstract class LayoutBase : BindableObject
    {
    }

    public class GridLayout : LayoutBase
    {
        /// <summary>
        /// SpanCount is stored, but SfListView never reads LayoutManager, so items stay in a single
        /// column, unlike the library's grid layout, which places SpanCount items in each row.
        /// </summary>
        public static readonly BindableProperty SpanCountProperty =
            BindableProperty.Create(nameof(SpanCount), typeof(int), typeof(GridLayout), 2);

        public int SpanCount
        {
            get => (int)GetValue(SpanCountProperty);
            set => SetValue(SpanCountProperty, value);
        }
    }

    public class SfListView : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource),
            typeof(IEnumerable), typeof(SfListView), null, propertyChanged: (b, o, n) => ((SfListView)b).DataSource.Source = (IEnumerable)n);

        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate),
            typeof(DataTemplate), typeof(SfListView), null, propertyChanged: (b, o, n) => ((SfListView)b).Rebuild());

        public static readonly BindableProperty GroupHeaderTemplateProperty = BindableProperty.Create(nameof(GroupHeaderTemplate),
            typeof(DataTemplate), typeof(SfListView), null, propertyChanged: (b, o, n) => ((SfListView)b).Rebuild());

        public static readonly BindableProperty HeaderTemplateProperty = BindableProperty.Create(nameof(HeaderTemplate),
            typeof(DataTemplate), typeof(SfListView), null, propertyChanged: (b, o, n) => ((SfListView)b).Rebuild());

        public static readonly BindableProperty FooterTemplateProperty = BindableProperty.Create(nameof(FooterTemplate),
            typeof(DataTemplate), typeof(SfListView), null, propertyChanged: (b, o, n) => ((SfListView)b).Rebuild());

        public static readonly BindableProperty RightSwipeTemplateProperty =
            BindableProperty.Create(nameof(RightSwipeTemplate), typeof(DataTemplate), typeof(SfListView), null);

        public static readonly BindableProperty DataSourceProperty = BindableProperty.Create(nameof(DataSource),
            typeof(DataSource.DataSource), typeof(SfListView), null,
            propertyChanged: (b, o, n) => ((SfListView)b).OnDataSourceChanged((DataSource.DataSource)o, (DataSource.DataSource)n),
            defaultValueCreator: b => ((SfListView)b).CreateDataSource());

        public static readonly BindableProperty LayoutManagerProperty =
            BindableProperty.Create(nameof(LayoutManager), typeof(LayoutBase), typeof(SfListView), null);

        /// <summary>
        /// Nothing in this stub selects a tapped item or paints SelectionBackgroundColor, and the
        /// selection properties are only stored, while the library control selects items on
        /// SelectionGesture according to SelectionMode.
        /// </summary>
        public static readonly BindableProperty SelectionModeProperty =
            BindableProperty.Create(nameof(SelectionMode), typeof(SelectionMode), typeof(SfListView), SelectionMode.Single);

        public static readonly BindableProperty SelectionGestureProperty =
            BindableProperty.Create(nameof(SelectionGesture), typeof(TouchGesture), typeof(SfListView), TouchGesture.Tap);

        public static readonly BindableProperty SelectionBackgroundColorProperty = BindableProperty.Create(
            nameof(SelectionBackgroundColor), typeof(Color), typeof(SfListView), Color.FromRgb(0xE4, 0xE4, 0xE4));

        public static readonly BindableProperty TapCommandProperty =
            BindableProperty.Create(nameof(TapCommand), typeof(ICommand), typeof(SfListView), null);

        /// <summary>
        /// LoadMoreCommand and LoadMoreOption are never read here, so no load-more item appears and
        /// the command never runs, unlike the library control, which offers loading more items when
        /// LoadMoreOption is not None.
        /// </summary>
        public static readonly BindableProperty LoadMoreCommandProperty =
            BindableProperty.Create(nameof(LoadMoreCommand), typeof(ICommand), typeof(SfListView), null);

        public static readonly BindableProperty LoadMoreCommandParameterProperty =
            BindableProperty.Create(nameof(LoadMoreCommandParameter), typeof(object), typeof(SfListView), null);

        public static readonly BindableProperty LoadMoreOptionProperty =
            BindableProperty.Create(nameof(LoadMoreOption), typeof(LoadMoreOption), typeof(SfListView), LoadMoreOption.None);

        public static readonly BindableProperty IsBusyProperty =
            BindableProperty.Create(nameof(IsBusy), typeof(bool), typeof(SfListView), false);

        /// <summary>
        /// ItemSize, FooterSize, the spacings, AutoFitMode and Orientation are stored but never
        /// applied, so each view keeps its own measured size in a vertical stack, while the library
        /// control sizes its rows by ItemSize unless AutoFitMode lets the content decide.
        /// </summary>
        public static readonly BindableProperty ItemSizeProperty =
            BindableProperty.Create(nameof(ItemSize), typeof(double), typeof(SfListView), 40d);

        public static readonly BindableProperty FooterSizeProperty =
            BindableProperty.Create(nameof(FooterSize), typeof(double), typeof(SfListView), 40d);

        public static readonly BindableProperty ItemSpacingProperty =
            BindableProperty.Create(nameof(ItemSpacing), typeof(Thickness), typeof(SfListView), default(Thickness));

        public static readonly BindableProperty RowSpacingProperty =
            BindableProperty.Create(nameof(RowSpacing), typeof(double), typeof(SfListView), 0d);

        public static readonly BindableProperty ColumnSpacingProperty =
            BindableProperty.Create(nameof(ColumnSpacing), typeof(double), typeof(SfListView), 0d);

        public static readonly BindableProperty AutoFitModeProperty =
            BindableProperty.Create(nameof(AutoFitMode), typeof(AutoFitMode), typeof(SfListView), AutoFitMode.None);

        public static readonly BindableProperty OrientationProperty =
            BindableProperty.Create(nameof(Orientation), typeof(Orientation), typeof(SfListView), Orientation.Vertical);

        public static readonly BindableProperty AllowSwipingProperty =
            BindableProperty.Create(nameof(AllowSwiping), typeof(bool), typeof(SfListView), false);

        /// <summary>
        /// The content is a StackLayout with no ScrollView, so nothing scrolls and both scrolling
        /// properties are ignored, unlike the library control, which scrolls its items itself.
        /// </summary>
        public static readonly BindableProperty IsScrollBarVisibleProperty =
            BindableProperty.Create(nameof(IsScrollBarVisible), typeof(bool), typeof(SfListView), true);

        public static readonly BindableProperty IsScrollingEnabledProperty =
            BindableProperty.Create(nameof(IsScrollingEnabled), typeof(bool), typeof(SfListView), true);

        private readonly StackLayout _host = new StackLayout { Spacing = 0 };
        private readonly List<View> _itemViews = new List<View>();
        private readonly List<object> _itemData = new List<object>();
        private View _header;
        private View _footer;

        public SfListView()
        {
            Content = _host;
        }

        public event EventHandler<ItemTappedEventArgs> ItemTapped;

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        public DataTemplate GroupHeaderTemplate
        {
            get => (DataTemplate)GetValue(GroupHeaderTemplateProperty);
            set => SetValue(GroupHeaderTemplateProperty, value);
        }

        public DataTemplate HeaderTemplate
        {
            get => (DataTemplate)GetValue(HeaderTemplateProperty);
            set => SetValue(HeaderTemplateProperty, value);
        }

        public DataTemplate FooterTemplate
        {
            get => (DataTemplate)GetValue(FooterTemplateProperty);
            set => SetValue(FooterTemplateProperty, value);
        }

        public DataTemplate RightSwipeTemplate
        {
            get => (DataTemplate)GetValue(RightSwipeTemplateProperty);
            set => SetValue(RightSwipeTemplateProperty, value);
        }

        public DataSource.DataSource DataSource
        {
            get => (DataSource.DataSource)GetValue(DataSourceProperty);
            set => SetValue(DataSourceProperty, value);
        }

        public LayoutBase LayoutManager
        {
            get => (LayoutBase)GetValue(LayoutManagerProperty);
            set => SetValue(LayoutManagerProperty, value);
        }

        public SelectionMode SelectionMode
        {
            get => (SelectionMode)GetValue(SelectionModeProperty);
            set => SetValue(SelectionModeProperty, value);
        }

        public TouchGesture SelectionGesture
        {
            get => (TouchGesture)GetValue(SelectionGestureProperty);
            set => SetValue(SelectionGestureProperty, value);
        }

        public Color SelectionBackgroundColor
        {
            get => (Color)GetValue(SelectionBackgroundColorProperty);
            set => SetValue(SelectionBackgroundColorProperty, value);
        }

        public ICommand TapCommand
        {
            get => (ICommand)GetValue(TapCommandProperty);
            set => SetValue(TapCommandProperty, value);
        }

        public ICommand LoadMoreCommand
        {
            get => (ICommand)GetValue(LoadMoreCommandProperty);
            set => SetValue(LoadMoreCommandProperty, value);
        }

        public object LoadMoreCommandParameter
        {
            get => GetValue(LoadMoreCommandParameterProperty);
            set => SetValue(LoadMoreCommandParameterProperty, value);
        }

        public LoadMoreOption LoadMoreOption
        {
            get => (LoadMoreOption)GetValue(LoadMoreOptionProperty);
            set => SetValue(LoadMoreOptionProperty, value);
        }

        public bool IsBusy
        {
            get => (bool)GetValue(IsBusyProperty);
            set => SetValue(IsBusyProperty, value);
        }

        public double ItemSize
        {
            get => (double)GetValue(ItemSizeProperty);
            set => SetValue(ItemSizeProperty, value);
        }

        public double FooterSize
        {
            get => (double)GetValue(FooterSizeProperty);
            set => SetValue(FooterSizeProperty, value);
        }

        public Thickness ItemSpacing
        {
            get => (Thickness)GetValue(ItemSpacingProperty);
            set => SetValue(ItemSpacingProperty, value);
        }

        public double RowSpacing
        {
            get => (double)GetValue(RowSpacingProperty);
            set => SetValue(RowSpacingProperty, value);
        }

        public double ColumnSpacing
        {
            get => (double)GetValue(ColumnSpacingProperty);
            set => SetValue(ColumnSpacingProperty, value);
        }

        public AutoFitMode AutoFitMode
        {
            get => (AutoFitMode)GetValue(AutoFitModeProperty);
            set => SetValue(AutoFitModeProperty, value);
        }

        public Orientation Orientation
        {
            get => (Orientation)GetValue(OrientationProperty);
            set => SetValue(OrientationProperty, value);
        }

        public bool AllowSwiping
        {
            get => (bool)GetValue(AllowSwipingProperty);
            set => SetValue(AllowSwipingProperty, value);
        }

        public bool IsScrollBarVisible
        {
            get => (bool)GetValue(IsScrollBarVisibleProperty);
            set => SetValue(IsScrollBarVisibleProperty, value);
        }

        public bool IsScrollingEnabled
        {
            get => (bool)GetValue(IsScrollingEnabledProperty);
            set => SetValue(IsScrollingEnabledProperty, value);
        }

        public View GetItemView(object itemData)
        {
            var index = _itemData.IndexOf(itemData);
            return index < 0 ? null : _itemViews[index];
        }

        /// <summary>
        /// The user taps <paramref name="itemData"/> (a record, or a GroupResult header): raises ItemTapped, runs
        /// TapCommand with the event arguments.
        /// </summary>
        public void SendItemTapped(object itemData)
        {
            var itemType = itemData is Syncfusion.DataSource.GroupResult ? ItemType.GroupHeader : ItemType.Record;
            var args = new ItemTappedEventArgs(itemData, itemType);
            ItemTapped?.Invoke(this, args);
            var command = TapCommand;
            if (command != null && command.CanExecute(args))
            {
                command.Execute(args);
            }
        }

        public void SendItemTapped(int index) => SendItemTapped(_itemData[index]);

        private DataSource.DataSource CreateDataSource()
        {
            var dataSource = new DataSource.DataSource();
            dataSource.DisplayItemsChanged += OnDisplayItemsChanged;
            return dataSource;
        }

        private void OnDataSourceChanged(DataSource.DataSource oldValue, DataSource.DataSource newValue)
        {
            if (oldValue != null)
            {
                oldValue.DisplayItemsChanged -= OnDisplayItemsChanged;
            }

            if (newValue != null)
            {
                newValue.DisplayItemsChanged -= OnDisplayItemsChanged;
                newValue.DisplayItemsChanged += OnDisplayItemsChanged;
                newValue.Source = ItemsSource;
            }

            Rebuild();
        }

        private void OnDisplayItemsChanged(object sender, EventArgs e)
        {
            if (ReferenceEquals(sender, DataSource)) Rebuild(true);
        }

        private void Rebuild() => Rebuild(false);

        private void Rebuild(bool reuse)
        {
            var previous = new Dictionary<object, Queue<View>>(ReferenceEqualityComparer.Instance);
            if (reuse)
            {
                for (var i = 0; i < _itemData.Count; i++)
                {
                    if (_itemData[i] == null) continue;
                    if (!previous.TryGetValue(_itemData[i], out var queue)) previous[_itemData[i]] = queue = new Queue<View>();
                    queue.Enqueue(_itemViews[i]);
                }
            }

            _host.Children.Clear();
            _itemViews.Clear();
            _itemData.Clear();
            if (!reuse)
            {
                _header = CreateView(HeaderTemplate, null);
                _footer = CreateView(FooterTemplate, null);
            }

            if (_header != null) _host.Children.Add(_header);
            foreach (var item in DataSource?.DisplayItems ?? Array.Empty<object>())
            {
                View view;
                if (item != null && previous.TryGetValue(item, out var queue) && queue.Count > 0)
                {
                    view = queue.Dequeue();
                }
                else
                {
                    var isGroup = item is Syncfusion.DataSource.GroupResult;
                    view = CreateView(isGroup ? GroupHeaderTemplate : ItemTemplate, item) ?? new ContentView();
                    view.BindingContext = item;
                }

                _itemViews.Add(view);
                _itemData.Add(item);
                _host.Children.Add(view.Parent as SwipeView ?? WithSwipeView(view, item));
            }

            if (_footer != null) _host.Children.Add(_footer);
        }

        // A record of a list that allows swiping, in a SwipeView holding its swipe view (bound to the record).
        private View WithSwipeView(View view, object item)
        {
            if (!AllowSwiping || RightSwipeTemplate == null || item is Syncfusion.DataSource.GroupResult)
            {
                return view;
            }

            var swipeView = CreateView(RightSwipeTemplate, item);
            swipeView.BindingContext = item;
            return new SwipeView { RightItems = new SwipeItems { swipeView }, Content = view };
        }

        private View CreateView(DataTemplate template, object item)
        {
            if (template is DataTemplateSelector selector)
            {
                if (item == null) return null;
                template = selector.SelectTemplate(item, this);
            }

            var content = template?.CreateContent();
            return content is ViewCell cell ? cell.View : content as View;
        }
    }
}
