// Stand-in for Xamarin.Forms: the element tree, name scopes and resource look-up.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public abstract class Element : BindableObject
    {

        readonly List<Element> logicalChildren = new List<Element>();
        Element parent;
        string styleId;

        public Guid Id { get; } = Guid.NewGuid();

        public string StyleId
        {
            get => styleId;
            set
            {
                if (styleId == value)
                    return;
                styleId = value;
                OnPropertyChanged();
            }
        }

        public Element Parent
        {
            get => parent;
            set
            {
                if (parent == value)
                    return;
                parent = value;
                if (value != null)
                    SetInheritedBindingContext(this, value.BindingContext);
                OnParentSet();
                OnPropertyChanged();
            }
        }

        public IReadOnlyList<Element> LogicalChildren => logicalChildren;

        internal INameScope NameScope { get; set; }

        protected virtual void OnParentSet()
        {
            RefreshResources();
            (this as VisualElement)?.ApplyImplicitStyle();
        }

        internal void AddLogicalChild(Element child)
        {
            if (child == null || logicalChildren.Contains(child))
                return;
            logicalChildren.Add(child);
            child.Parent = this;
            LayOutChild(child);
        }

        // A child added to a view that is laid out gets its size at once (through cells and other elements that are not views).
        internal void LayOutChild(Element child)
        {
            var e = this;
            while (e != null && !(e is VisualElement))
                e = e.Parent;
            ((VisualElement)e)?.LayOutVisualChild(child);
        }

        internal void RemoveLogicalChild(Element child)
        {
            if (child == null || !logicalChildren.Remove(child))
                return;
            if (child.Parent == this)
                child.Parent = null;
        }

        // A collection whose items are this element's logical children (gesture recognizers, toolbar items).
        internal ObservableCollection<T> LogicalChildCollection<T>()
        {
            var items = new ObservableCollection<T>();
            items.CollectionChanged += (s, e) =>
            {
                if (e.OldItems != null)
                {
                    foreach (var item in e.OldItems.OfType<Element>())
                        RemoveLogicalChild(item);
                }
                if (e.NewItems != null)
                {
                    foreach (var item in e.NewItems.OfType<Element>())
                        AddLogicalChild(item);
                }
            };
            return items;
        }

        protected override void OnBindingContextChanged()
        {
            foreach (var child in logicalChildren.ToArray())
                SetInheritedBindingContext(child, BindingContext);
            base.OnBindingContextChanged();
        }

        internal IEnumerable<Element> Descendants()
        {
            foreach (var child in logicalChildren.ToArray())
            {
                yield return child;
                foreach (var d in child.Descendants())
                    yield return d;
            }
        }

        public object FindByName(string name)
        {
            for (var e = this; e != null; e = e.parent)
            {
                if (e.NameScope != null)
                    return e.NameScope.FindByName(name);
            }
            return null;
        }

        public void SetDynamicResource(BindableProperty property, string key)
        {
            SetDynamicResourceCore(property, key);
            if (TryGetResource(key, out var value))
                SetValueFromResource(property, value);
        }

        ResourceDictionary resources;

        internal ResourceDictionary OwnResources => resources;

        // Behind the Resources property of Application and VisualElement.
        internal ResourceDictionary GetOrCreateResources()
        {
            if (resources == null)
            {
                resources = new ResourceDictionary();
                resources.ValuesChanged += (s, e) => RefreshResources();
            }
            return resources;
        }

        internal void SetResources(ResourceDictionary value)
        {
            if (resources == value)
                return;
            resources = value;
            if (value != null)
                value.ValuesChanged += (s, e) => RefreshResources();
            OnPropertyChanged("Resources");
            RefreshResources();
        }

        internal bool TryGetResource(string key, out object value)
        {
            for (var e = this; e != null; e = e.parent)
            {
                var resources = e.OwnResources;
                if (resources != null && resources.TryGetValue(key, out value))
                    return true;
                if (e is Application)
                {
                    value = null;
                    return false;
                }
            }
            value = null;
            var app = Application.Current;
            return app != null && app.OwnResources != null && app.OwnResources.TryGetValue(key, out value);
        }

        internal void RefreshResources()
        {
            foreach (var pair in DynamicResources())
            {
                if (TryGetResource(pair.Value, out var value))
                    SetValueFromResource(pair.Key, value);
            }
            foreach (var child in logicalChildren.ToArray())
                child.RefreshResources();
        }
    }

    public interface INameScope
    {
        object FindByName(string name);
        void RegisterName(string name, object scopedElement);
    }

    public static class NameScopeExtensions
    {
        public static T FindByName<T>(this Element element, string name) => (T)element.FindByName(name);
    }
}

namespace Xamarin.Forms.Internals
{
    public sealed class NameScope : INameScope
    {
        public static readonly BindableProperty NameScopeProperty = BindableProperty.CreateAttached("NameScope", typeof(INameScope),
            typeof(NameScope), null, propertyChanged: (b, o, n) =>
            {
                if (b is Element e)
                    e.NameScope = (INameScope)n;
            });

        readonly Dictionary<string, object> names = new Dictionary<string, object>();

        public object FindByName(string name) => names.TryGetValue(name, out var value) ? value : null;

        public void RegisterName(string name, object scopedElement)
        {
            if (names.ContainsKey(name))
                throw new ArgumentException($"An element with the name \"{name}\" already exists in this NameScope");
            names[name] = scopedElement;
        }

        public static INameScope GetNameScope(BindableObject bindable) => (INameScope)bindable.GetValue(NameScopeProperty);

        public static void SetNameScope(BindableObject bindable, INameScope value)
        {
            if (bindable.GetValue(NameScopeProperty) == null)
                bindable.SetValue(NameScopeProperty, value);
        }
    }
}
