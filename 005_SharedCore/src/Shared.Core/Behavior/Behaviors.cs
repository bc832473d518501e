/*
 * Provides Xamarin.Forms behaviors for views, layouts and lists. BehaviorBase keeps the behavior's
 * binding context equal to its view's, so bindable properties such as Command, when set with
 * bindings on a derived behavior, resolve against the view's context. EventToCommandBehavior hooks
 * a named event through reflection and forwards it to a command. StackLayoutItemTappedBehavior
 * adds a tap recognizer to each layout child and passes the child's binding context to its
 * command. SfListViewBehaviors sets a list's height or width from its item count, item size and
 * grid span, and recomputes it when the items or the layout change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;

namespace Shared.Core.Behavior
{
    /// <summary>A behavior that follows the binding context of the view it is attached to.</summary>
    public class BehaviorBase<T> : Behavior<T> where T : BindableObject
    {
        /// <summary>
        /// Set while the behavior is attached and null after detaching; the event and list
        /// behaviors check it before acting.
        /// </summary>
        public T AssociatedObject { get; private set; }

        protected override void OnAttachedTo(T bindable)
        {
            // The view and its current context are stored before derived OnAttachedTo code
            // continues after its base call, so that code sees both.
            base.OnAttachedTo(bindable);
            AssociatedObject = bindable;
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += OnBindingContextChanged;
        }

        protected override void OnDetachingFrom(T bindable)
        {
            // Unhooking here keeps the view's BindingContextChanged event from holding on to the
            // behavior after detaching.
            bindable.BindingContextChanged -= OnBindingContextChanged;
            AssociatedObject = null;
            base.OnDetachingFrom(bindable);
        }

        private void OnBindingContextChanged(object sender, EventArgs e) => BindingContext = AssociatedObject?.BindingContext;
    }

    /// <summary>Runs a command when the named event of the view is raised.</summary>
    public class EventToCommandBehavior : BehaviorBase<View>
    {
        /// <summary>
        /// Changing EventName at any time calls Subscribe, which unhooks the old event and hooks
        /// the new one; before attachment Subscribe returns early, and OnAttachedTo hooks the event
        /// later.
        /// </summary>
        public static readonly BindableProperty EventNameProperty = BindableProperty.Create(nameof(EventName), typeof(string),
            typeof(EventToCommandBehavior), null, propertyChanged: (b, o, n) => ((EventToCommandBehavior)b).Subscribe());

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(EventToCommandBehavior));

        /// <summary>
        /// Registered under the name Converter, the CLR property that wraps it, although the field
        /// is named InputConverterProperty.
        /// </summary>
        public static readonly BindableProperty InputConverterProperty =
            BindableProperty.Create(nameof(Converter), typeof(IValueConverter), typeof(EventToCommandBehavior));

        /// <summary>
        /// OnEvent takes (object, object), so this one method can be bound to an event's own
        /// handler type, such as EventHandler&lt;TextChangedEventArgs&gt;, because a delegate may
        /// take broader reference parameter types.
        /// </summary>
        private static readonly MethodInfo HandlerMethod =
            typeof(EventToCommandBehavior).GetMethod(nameof(OnEvent), BindingFlags.Instance | BindingFlags.NonPublic);

        private EventInfo _event;
        private Delegate _handler;

        public string EventName
        {
            get => (string)GetValue(EventNameProperty);
            set => SetValue(EventNameProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        public IValueConverter Converter
        {
            get => (IValueConverter)GetValue(InputConverterProperty);
            set => SetValue(InputConverterProperty, value);
        }

        protected override void OnAttachedTo(View bindable)
        {
            base.OnAttachedTo(bindable);
            Subscribe();
        }

        protected override void OnDetachingFrom(View bindable)
        {
            // Unsubscribe runs before base.OnDetachingFrom clears AssociatedObject, because
            // removing the handler needs the view.
            Unsubscribe();
            base.OnDetachingFrom(bindable);
        }

        private void Subscribe()
        {
            // Unsubscribing first keeps at most one handler hooked when Subscribe runs again.
            Unsubscribe();
            if (AssociatedObject == null || string.IsNullOrWhiteSpace(EventName))
            {
                return;
            }
            // An EventName with no matching event on the view's runtime type throws
            // ArgumentException instead of being ignored.
            _event = AssociatedObject.GetType().GetRuntimeEvent(EventName)
                     ?? throw new ArgumentException($"EventToCommandBehavior: no event '{EventName}' on {AssociatedObject.GetType().Name}");
            _handler = HandlerMethod.CreateDelegate(_event.EventHandlerType, this);
            _event.AddEventHandler(AssociatedObject, _handler);
        }

        private void Unsubscribe()
        {
            if (_event != null && AssociatedObject != null)
            {
                _event.RemoveEventHandler(AssociatedObject, _handler);
            }
            _event = null;
            _handler = null;
        }

        private void OnEvent(object sender, object eventArgs)
        {
            // A set CommandParameter wins; otherwise the Converter, if any, turns the event args
            // into the parameter; otherwise the parameter is null. For example, with neither set,
            // Command.CanExecute(null) decides whether the command runs.
            var parameter = CommandParameter ?? (Converter != null ? Converter.Convert(eventArgs, typeof(object), null, null) : null);
            // Nothing happens when Command is null or CanExecute returns false.
            if (Command?.CanExecute(parameter) == true)
            {
                Command.Execute(parameter);
            }
        }
    }

    /// <summary>Makes each child of a layout (e.g. filled by BindableLayout) tappable: the command gets the child's binding context.</summary>
    public class StackLayoutItemTappedBehavior : BehaviorBase<Layout<View>>
    {
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(StackLayoutItemTappedBehavior));

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        /// <summary>
        /// Maps each child to the recognizer this behavior added, so detaching removes only those
        /// recognizers and no child is given two.
        /// </summary>
        private readonly Dictionary<View, TapGestureRecognizer> _taps = new Dictionary<View, TapGestureRecognizer>();

        protected override void OnAttachedTo(Layout<View> bindable)
        {
            base.OnAttachedTo(bindable);
            foreach (var child in bindable.Children)
            {
                AddTap(child);
            }
            // Later children are followed only if the Children collection raises change events;
            // otherwise only the children present at attach time get taps.
            if (bindable.Children is INotifyCollectionChanged children)
            {
                children.CollectionChanged += OnChildrenChanged;
            }
        }

        protected override void OnDetachingFrom(Layout<View> bindable)
        {
            if (bindable.Children is INotifyCollectionChanged children)
            {
                children.CollectionChanged -= OnChildrenChanged;
            }
            foreach (var child in bindable.Children)
            {
                RemoveTap(child);
            }
            base.OnDetachingFrom(bindable);
        }

        /// <summary>
        /// Removed children lose their tap and added children get one; a null OldItems or NewItems
        /// list counts as empty.
        /// </summary>
        private void OnChildrenChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (var child in e.OldItems?.OfType<View>() ?? Enumerable.Empty<View>())
            {
                RemoveTap(child);
            }
            foreach (var child in e.NewItems?.OfType<View>() ?? Enumerable.Empty<View>())
            {
                AddTap(child);
            }
        }

        private void AddTap(View child)
        {
            if (_taps.ContainsKey(child))
            {
                return;
            }
            var tap = new TapGestureRecognizer();
            // The binding context is read at tap time, so a child whose context changes after
            // AddTap passes its current item.
            tap.Tapped += (s, e) =>
            {
                var item = child.BindingContext;
                if (Command?.CanExecute(item) == true)
                {
                    Command.Execute(item);
                }
            };
            _taps[child] = tap;
            child.GestureRecognizers.Add(tap);
        }

        private void RemoveTap(View child)
        {
            if (_taps.TryGetValue(child, out var tap))
            {
                child.GestureRecognizers.Remove(tap);
                _taps.Remove(child);
            }
        }
    }

    /// <summary>Sizes a list view that does not scroll to show all its items.</summary>
    public class SfListViewBehaviors : BehaviorBase<SfListView>
    {
        /// <summary>
        /// The ItemsSource being watched for changes, or null when the source does not raise
        /// collection change events.
        /// </summary>
        private INotifyCollectionChanged _items;

        protected override void OnAttachedTo(SfListView bindable)
        {
            base.OnAttachedTo(bindable);
            // Property changes are watched so that a new ItemsSource is re-watched and a new
            // ItemSize or LayoutManager resizes the list.
            bindable.PropertyChanged += OnListPropertyChanged;
            Watch(bindable.ItemsSource);
        }

        protected override void OnDetachingFrom(SfListView bindable)
        {
            bindable.PropertyChanged -= OnListPropertyChanged;
            // Watch(null) unhooks the collection handler; its UpdateSize call still runs because
            // AssociatedObject is cleared only by the base call after it.
            Watch(null);
            base.OnDetachingFrom(bindable);
        }

        private void OnListPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(SfListView.ItemsSource))
            {
                Watch(AssociatedObject?.ItemsSource);
            }
            else if (e.PropertyName == nameof(SfListView.ItemSize) || e.PropertyName == nameof(SfListView.LayoutManager))
            {
                UpdateSize();
            }
        }

        private void Watch(IEnumerable items)
        {
            if (_items != null)
            {
                _items.CollectionChanged -= OnItemsChanged;
            }
            // A source that is not INotifyCollectionChanged, such as an array, is sized here and
            // afterwards only when a watched property changes.
            _items = items as INotifyCollectionChanged;
            if (_items != null)
            {
                _items.CollectionChanged += OnItemsChanged;
            }
            UpdateSize();
        }

        private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e) => UpdateSize();

        private void UpdateSize()
        {
            var list = AssociatedObject;
            // With no positive ItemSize, no size is set.
            if (list == null || list.ItemSize <= 0)
            {
                return;
            }
            // Counts by enumerating the whole source; a null source counts as 0 items, which gives
            // a size of 0.
            var count = list.ItemsSource?.Cast<object>().Count() ?? 0;
            var span = list.LayoutManager is GridLayout grid ? Math.Max(grid.SpanCount, 1) : 1;
            // Rows round up: 7 items with SpanCount 3 and ItemSize 50 give (7 + 3 - 1) / 3 = 3
            // rows, so 150; a layout that is not a grid uses span 1, so the same 7 items give 350.
            var size = (count + span - 1) / span * list.ItemSize;
            // The size is set along the scroll direction: WidthRequest for a horizontal list,
            // HeightRequest otherwise.
            if (list.Orientation == Orientation.Horizontal)
            {
                list.WidthRequest = size;
            }
            else
            {
                list.HeightRequest = size;
            }
        }
    }
}
