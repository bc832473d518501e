// Stand-in for Xamarin.Forms: visual elements and views; the plainest layout (no drawing, no measuring).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Forms
{
    public class FocusEventArgs : EventArgs
    {
        public FocusEventArgs(VisualElement visualElement, bool isFocused)
        {
            VisualElement = visualElement;
            IsFocused = isFocused;
        }

        public VisualElement VisualElement { get; }
        public bool IsFocused { get; }
    }

    public class VisualElement : NavigableElement
    {
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(VisualElement), true);
        public static readonly BindableProperty IsEnabledProperty = BindableProperty.Create(nameof(IsEnabled), typeof(bool), typeof(VisualElement), true,
            coerceValue: (b, v) =>
            {
                var ve = (VisualElement)b;
                ve.requestedEnabled = (bool)v;
                return ve.IsEnabledCore && (bool)v;
            });
        public static readonly BindableProperty OpacityProperty = BindableProperty.Create(nameof(Opacity), typeof(double), typeof(VisualElement), 1d);
        public static readonly BindableProperty BackgroundColorProperty = BindableProperty.Create(nameof(BackgroundColor), typeof(Color), typeof(VisualElement), Color.Default);
        public static readonly BindableProperty WidthRequestProperty = BindableProperty.Create(nameof(WidthRequest), typeof(double), typeof(VisualElement), -1d,
            propertyChanged: (b, o, n) => ((VisualElement)b).Parent?.LayOutChild((VisualElement)b));
        public static readonly BindableProperty HeightRequestProperty = BindableProperty.Create(nameof(HeightRequest), typeof(double), typeof(VisualElement), -1d,
            propertyChanged: (b, o, n) => ((VisualElement)b).Parent?.LayOutChild((VisualElement)b));
        public static readonly BindableProperty MinimumHeightRequestProperty = BindableProperty.Create(nameof(MinimumHeightRequest), typeof(double), typeof(VisualElement), -1d);
        public static readonly BindableProperty InputTransparentProperty = BindableProperty.Create(nameof(InputTransparent), typeof(bool), typeof(VisualElement), false);
        public static readonly BindableProperty RotationProperty = BindableProperty.Create(nameof(Rotation), typeof(double), typeof(VisualElement), 0d);
        public static readonly BindableProperty AnchorXProperty = BindableProperty.Create(nameof(AnchorX), typeof(double), typeof(VisualElement), 0.5d);
        public static readonly BindableProperty AnchorYProperty = BindableProperty.Create(nameof(AnchorY), typeof(double), typeof(VisualElement), 0.5d);
        public static readonly BindableProperty StyleProperty = BindableProperty.Create(nameof(Style), typeof(Style), typeof(VisualElement), null,
            propertyChanged: (b, o, n) =>
            {
                ((Style)o)?.Unapply(b);
                ((Style)n)?.Apply(b);
            });
        public static readonly BindableProperty VisualProperty = BindableProperty.Create(nameof(Visual), typeof(IVisual), typeof(VisualElement), VisualMarker.Default);
        public static readonly BindableProperty FlowDirectionProperty = BindableProperty.Create(nameof(FlowDirection), typeof(FlowDirection), typeof(VisualElement), FlowDirection.MatchParent);
        static readonly BindablePropertyKey IsFocusedPropertyKey = BindableProperty.CreateReadOnly(nameof(IsFocused), typeof(bool), typeof(VisualElement), false);
        public static readonly BindableProperty IsFocusedProperty = IsFocusedPropertyKey.BindableProperty;

        ObservableCollection<TriggerBase> triggers;
        ObservableCollection<Behavior> behaviors;
        bool implicitStyleApplied;
        bool requestedEnabled = true;

        public event EventHandler<FocusEventArgs> Focused;
        public event EventHandler SizeChanged;

        public bool IsVisible
        {
            get => (bool)GetValue(IsVisibleProperty);
            set => SetValue(IsVisibleProperty, value);
        }

        public bool IsEnabled
        {
            get => (bool)GetValue(IsEnabledProperty);
            set => SetValue(IsEnabledProperty, value);
        }

        protected virtual bool IsEnabledCore => true;

        protected void RefreshIsEnabledProperty() => SetValueCore(IsEnabledProperty, requestedEnabled, false, false, true);

        public double Opacity
        {
            get => (double)GetValue(OpacityProperty);
            set => SetValue(OpacityProperty, value);
        }

        public Color BackgroundColor
        {
            get => (Color)GetValue(BackgroundColorProperty);
            set => SetValue(BackgroundColorProperty, value);
        }

        public double WidthRequest
        {
            get => (double)GetValue(WidthRequestProperty);
            set => SetValue(WidthRequestProperty, value);
        }

        public double HeightRequest
        {
            get => (double)GetValue(HeightRequestProperty);
            set => SetValue(HeightRequestProperty, value);
        }

        public double MinimumHeightRequest
        {
            get => (double)GetValue(MinimumHeightRequestProperty);
            set => SetValue(MinimumHeightRequestProperty, value);
        }

        public bool InputTransparent
        {
            get => (bool)GetValue(InputTransparentProperty);
            set => SetValue(InputTransparentProperty, value);
        }

        public double Rotation
        {
            get => (double)GetValue(RotationProperty);
            set => SetValue(RotationProperty, value);
        }

        public double AnchorX
        {
            get => (double)GetValue(AnchorXProperty);
            set => SetValue(AnchorXProperty, value);
        }

        public double AnchorY
        {
            get => (double)GetValue(AnchorYProperty);
            set => SetValue(AnchorYProperty, value);
        }

        public Style Style
        {
            get => (Style)GetValue(StyleProperty);
            set => SetValue(StyleProperty, value);
        }

        public IVisual Visual
        {
            get => (IVisual)GetValue(VisualProperty);
            set => SetValue(VisualProperty, value);
        }

        public FlowDirection FlowDirection
        {
            get => (FlowDirection)GetValue(FlowDirectionProperty);
            set => SetValue(FlowDirectionProperty, value);
        }

        public bool IsFocused => (bool)GetValue(IsFocusedProperty);

        Rectangle bounds = new Rectangle(0, 0, -1, -1);

        public double Width => bounds.Width;
        public double Height => bounds.Height;
        public double X => bounds.X;
        public double Y => bounds.Y;
        public Rectangle Bounds => bounds;

        internal void SetBounds(Rectangle value)
        {
            var resized = value.Width != bounds.Width || value.Height != bounds.Height;
            bounds = value;
            OnPropertyChanged(nameof(Bounds));
            if (resized)
            {
                OnPropertyChanged(nameof(Width));
                OnPropertyChanged(nameof(Height));
                OnSizeAllocated(value.Width, value.Height);
                LayoutChildren(this);
                SizeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        // The plainest layout of a device: a view takes its WidthRequest/HeightRequest where set, else the size its parent
        // gives, less its margin; a parent gives its own size less its padding. Nothing is measured.
        internal void LayOut(Rectangle area)
        {
            var margin = (this as View)?.Margin ?? default(Thickness);
            SetBounds(new Rectangle(area.X + margin.Left, area.Y + margin.Top,
                WidthRequest >= 0 ? WidthRequest : Math.Max(0, area.Width - margin.HorizontalThickness),
                HeightRequest >= 0 ? HeightRequest : Math.Max(0, area.Height - margin.VerticalThickness)));
        }

        internal void LayOutVisualChild(Element child)
        {
            if (Width < 0)
                return;
            var padding = (this as Layout)?.Padding ?? (this as Page)?.Padding ?? default(Thickness);
            var area = new Rectangle(padding.Left, padding.Top, Math.Max(0, Width - padding.HorizontalThickness), Math.Max(0, Height - padding.VerticalThickness));
            if (child is VisualElement visual)
                visual.LayOut(area);
            else
                foreach (var grandChild in child.LogicalChildren.ToArray())
                    LayOutVisualChild(grandChild);
        }

        static void LayoutChildren(VisualElement parent)
        {
            foreach (var child in parent.LogicalChildren.ToArray())
                parent.LayOutVisualChild(child);
        }

        public ResourceDictionary Resources
        {
            get => GetOrCreateResources();
            set => SetResources(value);
        }

        public IList<TriggerBase> Triggers
        {
            get
            {
                if (triggers == null)
                {
                    triggers = new ObservableCollection<TriggerBase>();
                    triggers.CollectionChanged += (s, e) => Attach(e, (TriggerBase t) => t.AttachTo(this), t => t.DetachFrom(this));
                }
                return triggers;
            }
        }

        public IList<Behavior> Behaviors
        {
            get
            {
                if (behaviors == null)
                {
                    behaviors = new ObservableCollection<Behavior>();
                    behaviors.CollectionChanged += (s, e) => Attach(e, (Behavior b) => b.AttachTo(this), b => b.DetachFrom(this));
                }
                return behaviors;
            }
        }

        static void Attach<T>(NotifyCollectionChangedEventArgs e, Action<T> attach, Action<T> detach)
        {
            if (e.OldItems != null)
            {
                foreach (T item in e.OldItems)
                    detach(item);
            }
            if (e.NewItems != null)
            {
                foreach (T item in e.NewItems)
                    attach(item);
            }
        }

        internal void ApplyImplicitStyle()
        {
            // This stub finds only a style keyed by this exact type's full name, and applies it
            // once. Xamarin.Forms also uses styles keyed by base types that have
            // ApplyToDerivedTypes set.
            if (implicitStyleApplied || IsSet(StyleProperty))
                return;
            if (TryGetResource(GetType().FullName, out var value) && value is Style style)
            {
                implicitStyleApplied = true;
                style.Apply(this);
            }
        }

        /// <summary>
        /// This stub sets IsFocused and raises Focused whenever the element is enabled, even if it
        /// is already focused. Xamarin.Forms returns true at once if the element is already
        /// focused. Otherwise it asks the platform through FocusChangeRequested and returns the
        /// platform's answer, or false when nothing handles the request. It raises Focused only
        /// when IsFocused actually changes.
        /// </summary>
        public bool Focus()
        {
            if (!IsEnabled)
                return false;
            SetValue(IsFocusedPropertyKey, true);
            Focused?.Invoke(this, new FocusEventArgs(this, true));
            return true;
        }

        protected virtual void OnSizeAllocated(double width, double height)
        {
        }
    }

    public interface IVisual
    {
    }

    public static class VisualMarker
    {
        sealed class Marker : IVisual
        {
            public Marker(string name)
            {
                Name = name;
            }

            public string Name { get; }

            public override string ToString() => Name;
        }

        public static IVisual Default { get; } = new Marker(nameof(Default));
        public static IVisual Material { get; } = new Marker(nameof(Material));
        public static IVisual MatchParent { get; } = new Marker(nameof(MatchParent));
    }

    public abstract class NavigableElement : Element
    {
        INavigation navigation;

        public INavigation Navigation
        {
            get => navigation ?? (navigation = new Internals.NavigationProxy(this));
            internal set => navigation = value;
        }
    }

    public class View : VisualElement
    {
        public static readonly BindableProperty MarginProperty = BindableProperty.Create(nameof(Margin), typeof(Thickness), typeof(View), default(Thickness));
        public static readonly BindableProperty HorizontalOptionsProperty = BindableProperty.Create(nameof(HorizontalOptions), typeof(LayoutOptions), typeof(View), LayoutOptions.Fill);
        public static readonly BindableProperty VerticalOptionsProperty = BindableProperty.Create(nameof(VerticalOptions), typeof(LayoutOptions), typeof(View), LayoutOptions.Fill);

        public View()
        {
            GestureRecognizers = LogicalChildCollection<IGestureRecognizer>();
        }

        public Thickness Margin
        {
            get => (Thickness)GetValue(MarginProperty);
            set => SetValue(MarginProperty, value);
        }

        public LayoutOptions HorizontalOptions
        {
            get => (LayoutOptions)GetValue(HorizontalOptionsProperty);
            set => SetValue(HorizontalOptionsProperty, value);
        }

        public LayoutOptions VerticalOptions
        {
            get => (LayoutOptions)GetValue(VerticalOptionsProperty);
            set => SetValue(VerticalOptionsProperty, value);
        }

        public IList<IGestureRecognizer> GestureRecognizers { get; }
    }

    public abstract class Behavior : BindableObject
    {
        internal void AttachTo(BindableObject bindable) => OnAttachedTo(bindable);

        internal void DetachFrom(BindableObject bindable) => OnDetachingFrom(bindable);

        protected virtual void OnAttachedTo(BindableObject bindable)
        {
        }

        protected virtual void OnDetachingFrom(BindableObject bindable)
        {
        }
    }

    public abstract class Behavior<T> : Behavior where T : BindableObject
    {
        protected override void OnAttachedTo(BindableObject bindable)
        {
            base.OnAttachedTo(bindable);
            // A bindable of the wrong type fails here with the cast's InvalidCastException.
            // Xamarin.Forms first checks it against the behavior's AssociatedType and throws
            // InvalidOperationException.
            OnAttachedTo((T)bindable);
        }

        protected virtual void OnAttachedTo(T bindable)
        {
        }

        protected override void OnDetachingFrom(BindableObject bindable)
        {
            OnDetachingFrom((T)bindable);
            base.OnDetachingFrom(bindable);
        }

        protected virtual void OnDetachingFrom(T bindable)
        {
        }
    }
}
