// Stand-in for Xamarin.Forms: ListView, cells and CarouselView realise their items from templates.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;

namespace Xamarin.Forms
{
    public abstract class Cell : Element
    {
        public event EventHandler Tapped;

        internal void SendTapped() => Tapped?.Invoke(this, EventArgs.Empty);
    }

    [ContentProperty(nameof(View))]
    public class ViewCell : Cell
    {
        View view;

        public View View
        {
            get => view;
            set
            {
                if (view == value)
                    return;
                this.ReplaceChild(view, value);
                view = value;
                OnPropertyChanged();
            }
        }
    }

    public abstract class ItemsViewBase<TVisual> : View where TVisual : BindableObject
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(ItemsViewBase<TVisual>), null,
            propertyChanged: (b, o, n) => ((ItemsViewBase<TVisual>)b).OnItemsSourceChanged((IEnumerable)o, (IEnumerable)n));
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(ItemsViewBase<TVisual>), null,
            propertyChanged: (b, o, n) => ((ItemsViewBase<TVisual>)b).Realize());

        readonly List<TVisual> realized = new List<TVisual>();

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

        public IReadOnlyList<TVisual> TemplatedItems => realized;

        internal IList<object> Items => ItemsSource?.Cast<object>().ToList() ?? new List<object>();

        void OnItemsSourceChanged(IEnumerable oldSource, IEnumerable newSource)
        {
            if (oldSource is INotifyCollectionChanged oldNotifier)
                oldNotifier.CollectionChanged -= OnCollectionChanged;
            if (newSource is INotifyCollectionChanged newNotifier)
                newNotifier.CollectionChanged += OnCollectionChanged;
            Realize();
            OnItemsChanged();
        }

        void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Realize();
            OnItemsChanged();
        }

        protected virtual void OnItemsChanged()
        {
        }

        protected abstract TVisual CreateDefault(object item);

        /// <summary>
        /// Builds a visual for every item at once and rebuilds all of them on each change to the
        /// source, the collection or the template. Xamarin.Forms creates cells and item views only
        /// as the platform needs them.
        /// </summary>
        void Realize()
        {
            foreach (var old in realized.OfType<Element>())
                RemoveLogicalChild(old);
            realized.Clear();
            foreach (var item in Items)
            {
                var content = ItemTemplate != null ? DataTemplate.CreateFor(ItemTemplate, item, this) : null;
                var visual = content as TVisual ?? CreateDefault(item);
                visual.BindingContext = item;
                realized.Add(visual);
                if (visual is Element element)
                    AddLogicalChild(element);
            }
        }
    }

    public class ItemTappedEventArgs : EventArgs
    {
        public ItemTappedEventArgs(object group, object item, int itemIndex)
        {
            Group = group;
            Item = item;
            ItemIndex = itemIndex;
        }

        public object Group { get; }
        public object Item { get; }
        public int ItemIndex { get; }
    }

    public class SelectedItemChangedEventArgs : EventArgs
    {
        public SelectedItemChangedEventArgs(object selectedItem, int selectedItemIndex)
        {
            SelectedItem = selectedItem;
            SelectedItemIndex = selectedItemIndex;
        }

        public object SelectedItem { get; }
        public int SelectedItemIndex { get; }
    }

    public class ListView : ItemsViewBase<Cell>
    {
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(ListView), null, BindingMode.OneWayToSource,
            propertyChanged: (b, o, n) => ((ListView)b).ItemSelected?.Invoke(b, new SelectedItemChangedEventArgs(n, ((ListView)b).Items.IndexOf(n))));

        public event EventHandler<ItemTappedEventArgs> ItemTapped;
        public event EventHandler<SelectedItemChangedEventArgs> ItemSelected;

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        /// <summary>
        /// With no ItemTemplate, this stub wraps the item's text in a ViewCell holding a Label.
        /// Xamarin.Forms ListView makes a TextCell whose Text is the item's ToString().
        /// </summary>
        protected override Cell CreateDefault(object item) => new ViewCell { View = new Label { Text = item?.ToString() } };

        public void NotifyRowTapped(int index)
        {
            var items = Items;
            if (index < 0 || index >= items.Count)
                throw new ArgumentOutOfRangeException(nameof(index));
            var item = items[index];
            SelectedItem = item;
            if (index < TemplatedItems.Count)
                TemplatedItems[index].SendTapped();
            ItemTapped?.Invoke(this, new ItemTappedEventArgs(null, item, index));
        }
    }

    public abstract class ItemsView : ItemsViewBase<View>
    {
        public static readonly BindableProperty HorizontalScrollBarVisibilityProperty = BindableProperty.Create(nameof(HorizontalScrollBarVisibility), typeof(ScrollBarVisibility), typeof(ItemsView), ScrollBarVisibility.Default);

        public ScrollBarVisibility HorizontalScrollBarVisibility
        {
            get => (ScrollBarVisibility)GetValue(HorizontalScrollBarVisibilityProperty);
            set => SetValue(HorizontalScrollBarVisibilityProperty, value);
        }

        protected override View CreateDefault(object item) => new Label { Text = item?.ToString() };
    }

    public class CarouselView : ItemsView
    {
        public static readonly BindableProperty PositionProperty = BindableProperty.Create(nameof(Position), typeof(int), typeof(CarouselView), 0, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((CarouselView)b).OnPositionChanged((int)n));
        public static readonly BindableProperty CurrentItemProperty = BindableProperty.Create(nameof(CurrentItem), typeof(object), typeof(CarouselView), null, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((CarouselView)b).OnCurrentItemChanged(n));
        public static readonly BindableProperty LoopProperty = BindableProperty.Create(nameof(Loop), typeof(bool), typeof(CarouselView), true);
        public static readonly BindableProperty IndicatorViewProperty = BindableProperty.Create(nameof(IndicatorView), typeof(IndicatorView), typeof(CarouselView), null,
            propertyChanged: (b, o, n) => ((IndicatorView)n)?.Attach((CarouselView)b));
        public static readonly BindableProperty PositionChangedCommandProperty = BindableProperty.Create(nameof(PositionChangedCommand), typeof(ICommand), typeof(CarouselView), null);
        public static readonly BindableProperty PositionChangedCommandParameterProperty = BindableProperty.Create(nameof(PositionChangedCommandParameter), typeof(object), typeof(CarouselView), null);

        public int Position
        {
            get => (int)GetValue(PositionProperty);
            set => SetValue(PositionProperty, value);
        }

        public object CurrentItem
        {
            get => GetValue(CurrentItemProperty);
            set => SetValue(CurrentItemProperty, value);
        }

        public bool Loop
        {
            get => (bool)GetValue(LoopProperty);
            set => SetValue(LoopProperty, value);
        }

        [TypeConverter(typeof(ReferenceTypeConverter))]
        public IndicatorView IndicatorView
        {
            get => (IndicatorView)GetValue(IndicatorViewProperty);
            set => SetValue(IndicatorViewProperty, value);
        }

        public ICommand PositionChangedCommand
        {
            get => (ICommand)GetValue(PositionChangedCommandProperty);
            set => SetValue(PositionChangedCommandProperty, value);
        }

        public object PositionChangedCommandParameter
        {
            get => GetValue(PositionChangedCommandParameterProperty);
            set => SetValue(PositionChangedCommandParameterProperty, value);
        }

        protected override void OnItemsChanged()
        {
            var items = Items;
            if (items.Count == 0)
                return;
            if (Position >= items.Count)
                Position = items.Count - 1;
            CurrentItem = items[Position];
        }

        void OnPositionChanged(int newPosition)
        {
            var items = Items;
            if (newPosition >= 0 && newPosition < items.Count)
                CurrentItem = items[newPosition];
            var command = PositionChangedCommand;
            if (command != null && command.CanExecute(PositionChangedCommandParameter))
                command.Execute(PositionChangedCommandParameter);
        }

        void OnCurrentItemChanged(object newItem)
        {
            var index = Items.IndexOf(newItem);
            if (index >= 0)
                Position = index;
        }
    }

    public enum IndicatorShape
    {
        Circle,
        Square
    }

    public class IndicatorView : Layout
    {
        public static readonly BindableProperty IndicatorsShapeProperty = BindableProperty.Create(nameof(IndicatorsShape), typeof(IndicatorShape), typeof(IndicatorView), IndicatorShape.Circle);
        public static readonly BindableProperty PositionProperty = BindableProperty.Create(nameof(Position), typeof(int), typeof(IndicatorView), 0, BindingMode.TwoWay);
        public static readonly BindableProperty CountProperty = BindableProperty.Create(nameof(Count), typeof(int), typeof(IndicatorView), 0);
        public static readonly BindableProperty IndicatorColorProperty = BindableProperty.Create(nameof(IndicatorColor), typeof(Color), typeof(IndicatorView), Color.Default);
        public static readonly BindableProperty SelectedIndicatorColorProperty = BindableProperty.Create(nameof(SelectedIndicatorColor), typeof(Color), typeof(IndicatorView), Color.Default);
        public static readonly BindableProperty IndicatorSizeProperty = BindableProperty.Create(nameof(IndicatorSize), typeof(double), typeof(IndicatorView), 6d);
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(IndicatorView), null,
            propertyChanged: (b, o, n) => ((IndicatorView)b).Count = ((IEnumerable)n)?.Cast<object>().Count() ?? 0);

        public IndicatorShape IndicatorsShape
        {
            get => (IndicatorShape)GetValue(IndicatorsShapeProperty);
            set => SetValue(IndicatorsShapeProperty, value);
        }

        public int Position
        {
            get => (int)GetValue(PositionProperty);
            set => SetValue(PositionProperty, value);
        }

        public int Count
        {
            get => (int)GetValue(CountProperty);
            set => SetValue(CountProperty, value);
        }

        public Color IndicatorColor
        {
            get => (Color)GetValue(IndicatorColorProperty);
            set => SetValue(IndicatorColorProperty, value);
        }

        public Color SelectedIndicatorColor
        {
            get => (Color)GetValue(SelectedIndicatorColorProperty);
            set => SetValue(SelectedIndicatorColorProperty, value);
        }

        public double IndicatorSize
        {
            get => (double)GetValue(IndicatorSizeProperty);
            set => SetValue(IndicatorSizeProperty, value);
        }

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        internal void Attach(CarouselView carousel)
        {
            SetBinding(PositionProperty, new Binding(nameof(CarouselView.Position), BindingMode.TwoWay, source: carousel));
            SetBinding(ItemsSourceProperty, new Binding(nameof(CarouselView.ItemsSource), source: carousel));
        }
    }
}
