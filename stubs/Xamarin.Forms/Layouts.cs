// Stand-in for Xamarin.Forms: layouts hold children and their attached values; nothing is measured.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace Xamarin.Forms
{
    public abstract class Layout : View
    {
        public static readonly BindableProperty PaddingProperty = BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(Layout), default(Thickness));
        public static readonly BindableProperty CascadeInputTransparentProperty = BindableProperty.Create(nameof(CascadeInputTransparent), typeof(bool), typeof(Layout), true);

        public Thickness Padding
        {
            get => (Thickness)GetValue(PaddingProperty);
            set => SetValue(PaddingProperty, value);
        }

        public bool CascadeInputTransparent
        {
            get => (bool)GetValue(CascadeInputTransparentProperty);
            set => SetValue(CascadeInputTransparentProperty, value);
        }

        /// <summary>
        /// Does nothing in this stub. In Xamarin.Forms this marks the layout for a new layout pass
        /// and lays its children out again.
        /// </summary>
        public void ForceLayout()
        {
        }
    }

    [ContentProperty(nameof(Children))]
    public abstract class Layout<T> : Layout where T : View
    {
        readonly ObservableCollection<T> children = new ObservableCollection<T>();

        protected Layout()
        {
            children.CollectionChanged += (s, e) =>
            {
                if (e.OldItems != null)
                {
                    foreach (T child in e.OldItems)
                        RemoveLogicalChild(child);
                }
                if (e.NewItems != null)
                {
                    foreach (T child in e.NewItems)
                    {
                        child.Parent?.RemoveLogicalChildFromContainer(child);
                        AddLogicalChild(child);
                    }
                }
                if (e.Action == NotifyCollectionChangedAction.Reset)
                {
                    foreach (var child in LogicalChildren.OfType<T>().ToList())
                        RemoveLogicalChild(child);
                }
            };
        }

        public virtual IList<T> Children => children;
    }

    public enum StackOrientation
    {
        Vertical,
        Horizontal
    }

    public class StackLayout : Layout<View>
    {
        public static readonly BindableProperty OrientationProperty = BindableProperty.Create(nameof(Orientation), typeof(StackOrientation), typeof(StackLayout), StackOrientation.Vertical);
        public static readonly BindableProperty SpacingProperty = BindableProperty.Create(nameof(Spacing), typeof(double), typeof(StackLayout), 6d);

        public StackOrientation Orientation
        {
            get => (StackOrientation)GetValue(OrientationProperty);
            set => SetValue(OrientationProperty, value);
        }

        public double Spacing
        {
            get => (double)GetValue(SpacingProperty);
            set => SetValue(SpacingProperty, value);
        }
    }

    public enum GridUnitType
    {
        Absolute,
        Star,
        Auto
    }

    public struct GridLength
    {
        public static readonly GridLength Auto = new GridLength(1, GridUnitType.Auto);
        public static readonly GridLength Star = new GridLength(1, GridUnitType.Star);

        public GridLength(double value) : this(value, GridUnitType.Absolute)
        {
        }

        public GridLength(double value, GridUnitType type)
        {
            if (value < 0 || double.IsNaN(value))
                throw new ArgumentException("value is less than 0 or is not a number", nameof(value));
            Value = value;
            GridUnitType = type;
        }

        public double Value { get; }
        public GridUnitType GridUnitType { get; }

        public static implicit operator GridLength(double absoluteValue) => new GridLength(absoluteValue);

        public override string ToString() => $"{Value}.{GridUnitType}";
    }

    public sealed class RowDefinition : BindableObject
    {
        public static readonly BindableProperty HeightProperty = BindableProperty.Create(nameof(Height), typeof(GridLength), typeof(RowDefinition), GridLength.Star);

        public RowDefinition()
        {
        }

        public RowDefinition(GridLength height)
        {
            Height = height;
        }

        public GridLength Height
        {
            get => (GridLength)GetValue(HeightProperty);
            set => SetValue(HeightProperty, value);
        }
    }

    public sealed class ColumnDefinition : BindableObject
    {
        public static readonly BindableProperty WidthProperty = BindableProperty.Create(nameof(Width), typeof(GridLength), typeof(ColumnDefinition), GridLength.Star);

        public ColumnDefinition()
        {
        }

        public ColumnDefinition(GridLength width)
        {
            Width = width;
        }

        public GridLength Width
        {
            get => (GridLength)GetValue(WidthProperty);
            set => SetValue(WidthProperty, value);
        }
    }

    public sealed class RowDefinitionCollection : List<RowDefinition>
    {
    }

    public sealed class ColumnDefinitionCollection : List<ColumnDefinition>
    {
    }

    public partial class Grid : Layout<View>
    {
        public static readonly BindableProperty RowProperty = BindableProperty.CreateAttached("Row", typeof(int), typeof(Grid), 0);
        public static readonly BindableProperty RowSpanProperty = BindableProperty.CreateAttached("RowSpan", typeof(int), typeof(Grid), 1);
        public static readonly BindableProperty ColumnProperty = BindableProperty.CreateAttached("Column", typeof(int), typeof(Grid), 0);
        public static readonly BindableProperty ColumnSpanProperty = BindableProperty.CreateAttached("ColumnSpan", typeof(int), typeof(Grid), 1);
        public static readonly BindableProperty RowSpacingProperty = BindableProperty.Create(nameof(RowSpacing), typeof(double), typeof(Grid), 6d);
        public static readonly BindableProperty ColumnSpacingProperty = BindableProperty.Create(nameof(ColumnSpacing), typeof(double), typeof(Grid), 6d);
        public static readonly BindableProperty RowDefinitionsProperty = BindableProperty.Create(nameof(RowDefinitions), typeof(RowDefinitionCollection),
            typeof(Grid), null, defaultValueCreator: b => new RowDefinitionCollection());
        public static readonly BindableProperty ColumnDefinitionsProperty = BindableProperty.Create(nameof(ColumnDefinitions), typeof(ColumnDefinitionCollection),
            typeof(Grid), null, defaultValueCreator: b => new ColumnDefinitionCollection());

        GridChildren gridChildren;

        public new IGridList<View> Children => gridChildren ?? (gridChildren = new GridChildren(base.Children));

        public RowDefinitionCollection RowDefinitions
        {
            get => (RowDefinitionCollection)GetValue(RowDefinitionsProperty);
            set => SetValue(RowDefinitionsProperty, value);
        }

        public ColumnDefinitionCollection ColumnDefinitions
        {
            get => (ColumnDefinitionCollection)GetValue(ColumnDefinitionsProperty);
            set => SetValue(ColumnDefinitionsProperty, value);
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

        public static int GetRow(BindableObject bindable) => (int)bindable.GetValue(RowProperty);
        public static void SetRow(BindableObject bindable, int value) => bindable.SetValue(RowProperty, value);
        public static void SetRowSpan(BindableObject bindable, int value) => bindable.SetValue(RowSpanProperty, value);
        public static int GetColumn(BindableObject bindable) => (int)bindable.GetValue(ColumnProperty);
        public static void SetColumn(BindableObject bindable, int value) => bindable.SetValue(ColumnProperty, value);
        public static int GetColumnSpan(BindableObject bindable) => (int)bindable.GetValue(ColumnSpanProperty);
        public static void SetColumnSpan(BindableObject bindable, int value) => bindable.SetValue(ColumnSpanProperty, value);

        public interface IGridList<T> : IList<T> where T : View
        {
            void Add(View view, int left, int top);
            void Add(View view, int left, int right, int top, int bottom);
            void AddHorizontal(View view);
        }

        sealed class GridChildren : Collection<View>, IGridList<View>
        {
            public GridChildren(IList<View> inner) : base(inner)
            {
            }

            /// <summary>
            /// Accepts any left and top values, negative ones included. Xamarin.Forms throws
            /// ArgumentOutOfRangeException when either is negative.
            /// </summary>
            public void Add(View view, int left, int top)
            {
                SetRow(view, top);
                SetColumn(view, left);
                Add(view);
            }

            /// <summary>
            /// Here a right that is not past left gives a span of 1 (left 2, right 2: ColumnSpan
            /// 1), and a bottom not past top does the same for the row span. Negative values pass
            /// unchecked. Xamarin.Forms throws ArgumentOutOfRangeException in all these cases.
            /// </summary>
            public void Add(View view, int left, int right, int top, int bottom)
            {
                SetRow(view, top);
                SetRowSpan(view, Math.Max(1, bottom - top));
                SetColumn(view, left);
                SetColumnSpan(view, Math.Max(1, right - left));
                Add(view);
            }

            public void AddHorizontal(View view)
            {
                SetColumn(view, Items.Count == 0 ? 0 : Items.Max(v => GetColumn(v) + GetColumnSpan(v)));
                Add(view);
            }

        }
    }

    [Flags]
    public enum AbsoluteLayoutFlags
    {
        None = 0,
        XProportional = 1,
        YProportional = 2,
        WidthProportional = 4,
        HeightProportional = 8,
        PositionProportional = 3,
        SizeProportional = 12,
        All = ~0
    }

    public class AbsoluteLayout : Layout<View>
    {
        public static readonly BindableProperty LayoutFlagsProperty = BindableProperty.CreateAttached("LayoutFlags", typeof(AbsoluteLayoutFlags), typeof(AbsoluteLayout), AbsoluteLayoutFlags.None);
        public static readonly BindableProperty LayoutBoundsProperty = BindableProperty.CreateAttached("LayoutBounds", typeof(Rectangle), typeof(AbsoluteLayout), new Rectangle(0, 0, -1, -1));

    }

    public enum ScrollOrientation
    {
        Vertical,
        Horizontal,
        Both,
        Neither
    }

    public enum ScrollBarVisibility
    {
        Default,
        Always,
        Never
    }

    [ContentProperty(nameof(Content))]
    public class ScrollView : Layout
    {
        public static readonly BindableProperty OrientationProperty = BindableProperty.Create(nameof(Orientation), typeof(ScrollOrientation), typeof(ScrollView), ScrollOrientation.Vertical);
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(ScrollView), null,
            propertyChanged: (b, o, n) => ((Element)b).ReplaceChild((Element)o, (Element)n));

        public View Content
        {
            get => (View)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        public ScrollOrientation Orientation
        {
            get => (ScrollOrientation)GetValue(OrientationProperty);
            set => SetValue(OrientationProperty, value);
        }
    }

    [ContentProperty(nameof(Content))]
    public class ContentView : Layout
    {
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(ContentView), null,
            propertyChanged: (b, o, n) => ((Element)b).ReplaceChild((Element)o, (Element)n));

        public View Content
        {
            get => (View)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }
    }

    public class Frame : ContentView
    {
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(Frame), Color.Default);
        public static readonly BindableProperty HasShadowProperty = BindableProperty.Create(nameof(HasShadow), typeof(bool), typeof(Frame), true);
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(nameof(CornerRadius), typeof(float), typeof(Frame), -1f);

        public Frame()
        {
            Padding = new Thickness(20);
        }

        public Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        public bool HasShadow
        {
            get => (bool)GetValue(HasShadowProperty);
            set => SetValue(HasShadowProperty, value);
        }

        public float CornerRadius
        {
            get => (float)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }
    }

    static class ElementTreeExtensions
    {
        internal static void ReplaceChild(this Element parent, Element oldChild, Element newChild)
        {
            if (oldChild != null)
                parent.RemoveLogicalChild(oldChild);
            if (newChild != null)
            {
                newChild.Parent?.RemoveLogicalChildFromContainer(newChild);
                parent.AddLogicalChild(newChild);
            }
        }

        internal static void RemoveLogicalChildFromContainer(this Element parent, Element child)
        {
            switch (parent)
            {
                case Layout<View> layout when child is View v && layout.Children.Contains(v):
                    layout.Children.Remove(v);
                    break;
                case ContentView cv when cv.Content == child:
                    cv.Content = null;
                    break;
                case ScrollView sv when sv.Content == child:
                    sv.Content = null;
                    break;
                case ContentPage cp when cp.Content == child:
                    cp.Content = null;
                    break;
                default:
                    parent.RemoveLogicalChild(child);
                    break;
            }
        }
    }
}
