// Stand-in for Xamarin.Forms: styles, setters and triggers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Xamarin.Forms
{
    [ContentProperty(nameof(Value))]
    public sealed class Setter
    {
        public BindableProperty Property { get; set; }
        public object Value { get; set; }

        internal void Apply(BindableObject target)
        {
            if (Value is BindingBase binding)
                target.SetBinding(Property, binding);
            else if (Value is DynamicResource dynamic && target is Element element)
                element.SetDynamicResource(Property, dynamic.Key);
            else
                target.SetValue(Property, Value);
        }
    }

    [ContentProperty(nameof(Setters))]
    public sealed class Style
    {
        public Style(Type targetType)
        {
            TargetType = targetType;
        }

        public Type TargetType { get; }
        public IList<Setter> Setters { get; } = new List<Setter>();

        internal void Apply(BindableObject target)
        {
            foreach (var setter in Setters)
                setter.Apply(target);
        }

        internal void Unapply(BindableObject target)
        {
            foreach (var setter in Setters)
            {
                // This removes any binding and clears any value of the property, even one not set
                // by the style, whereas Xamarin.Forms undoes only what the style set.
                target.RemoveBinding(setter.Property);
                if (!setter.Property.IsReadOnly)
                    target.ClearValue(setter.Property);
            }
        }
    }

    public sealed class DynamicResource
    {
        public DynamicResource(string key)
        {
            Key = key;
        }

        public string Key { get; }
    }

    public abstract class TriggerBase : BindableObject
    {
        readonly Dictionary<BindableObject, List<KeyValuePair<Setter, object>>> saved = new Dictionary<BindableObject, List<KeyValuePair<Setter, object>>>();

        protected TriggerBase(Type targetType)
        {
            TargetType = targetType;
        }

        public Type TargetType { get; }
        public IList<Setter> Setters { get; } = new List<Setter>();

        internal abstract void AttachTo(BindableObject bindable);

        internal abstract void DetachFrom(BindableObject bindable);

        internal static bool Matches(object actual, object expected)
        {
            if (Equals(actual, expected))
                return true;
            if (actual == null || expected == null)
                return false;
            return BindableProperty.TryConvert(expected, actual.GetType(), out var converted) && Equals(actual, converted);
        }

        internal void Update(BindableObject bindable, bool active)
        {
            if (active && !saved.ContainsKey(bindable))
            {
                saved[bindable] = Setters.Select(s => new KeyValuePair<Setter, object>(s, bindable.GetValue(s.Property))).ToList();
                foreach (var setter in Setters)
                    setter.Apply(bindable);
            }
            else if (!active && saved.TryGetValue(bindable, out var old))
            {
                saved.Remove(bindable);
                foreach (var pair in old)
                {
                    // A binding the property had before the trigger applied is removed rather than
                    // restored, and the saved value comes back as a plain value, whereas
                    // Xamarin.Forms drops only the trigger's setting.
                    bindable.RemoveBinding(pair.Key.Property);
                    bindable.SetValue(pair.Key.Property, pair.Value);
                }
            }
        }
    }

    [ContentProperty(nameof(Setters))]
    public sealed class DataTrigger : TriggerBase
    {
        readonly BindableProperty watched;

        public DataTrigger(Type targetType) : base(targetType)
        {
            DataTrigger self = this;
            watched = BindableProperty.CreateAttached("DataTriggerValue", typeof(object), typeof(DataTrigger), null,
                propertyChanged: (b, o, n) => self.Update(b, Matches(n, self.Value)));
        }

        public BindingBase Binding { get; set; }
        public object Value { get; set; }

        internal override void AttachTo(BindableObject bindable)
        {
            if (Binding != null)
                bindable.SetBinding(watched, Binding);
            Update(bindable, Matches(bindable.GetValue(watched), Value));
        }

        internal override void DetachFrom(BindableObject bindable)
        {
            bindable.RemoveBinding(watched);
            Update(bindable, false);
        }
    }
}
