// Stand-in for Xamarin.Forms: SwipeView and its items; their commands are kept, nothing swipes.
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Xamarin.Forms
{
    /// <summary>
    /// This holds any Element, whereas the Xamarin.Forms class is itself an Element that holds
    /// ISwipeItem entries and has Mode and SwipeBehaviorOnInvoked.
    /// </summary>
    public class SwipeItems : ObservableCollection<Element>
    {
    }

    public class SwipeItemView : ContentView
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(SwipeItemView), null);
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(SwipeItemView), null);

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
    }

    public class SwipeView : ContentView
    {
        SwipeItems rightItems;

        public SwipeItems RightItems
        {
            get => rightItems;
            set => rightItems = Attach(rightItems, value);
        }

        SwipeItems Attach(SwipeItems old, SwipeItems items)
        {
            if (old != null)
            {
                foreach (var item in old)
                    RemoveLogicalChild(item);
            }
            if (items != null)
            {
                foreach (var item in items)
                    AddLogicalChild(item);
                items.CollectionChanged += (s, e) =>
                {
                    if (e.OldItems != null)
                    {
                        foreach (Element item in e.OldItems)
                            RemoveLogicalChild(item);
                    }
                    if (e.NewItems != null)
                    {
                        foreach (Element item in e.NewItems)
                            AddLogicalChild(item);
                    }
                };
            }
            return items;
        }

    }
}
