// Stand-in for Xamarin.Forms: bindable objects with values, bindings and dynamic resources.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Xamarin.Forms
{
    public abstract class BindableObject : INotifyPropertyChanged
    {
        public static readonly BindableProperty BindingContextProperty = BindableProperty.Create(nameof(BindingContext), typeof(object),
            typeof(BindableObject), null, propertyChanged: (b, o, n) => b.BindingContextPropertyChanged(n));

        sealed class Slot
        {
            public object Value;
            public bool IsSet;
            public bool Initialized;
            public BindingExpressionBase Binding;
            public string DynamicKey;
        }

        readonly Dictionary<BindableProperty, Slot> slots = new Dictionary<BindableProperty, Slot>();
        /// <summary>
        /// This stub holds the inherited context strongly; Xamarin.Forms keeps it through a weak
        /// reference.
        /// </summary>
        object inheritedContext;
        bool applyingBindingContext;

        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler BindingContextChanged;

        public object BindingContext
        {
            get => inheritedContext != null && !IsSet(BindingContextProperty) ? inheritedContext : GetValue(BindingContextProperty);
            set => SetValue(BindingContextProperty, value);
        }

        Slot GetSlot(BindableProperty property, bool create)
        {
            if (!slots.TryGetValue(property, out var slot) && create)
                slots[property] = slot = new Slot();
            if (slot != null && !slot.Initialized)
            {
                slot.Initialized = true;
                slot.Value = property.DefaultValueCreator != null ? property.DefaultValueCreator(this) : property.DefaultValue;
            }
            return slot;
        }

        public object GetValue(BindableProperty property)
        {
            if (property == null)
                throw new ArgumentNullException(nameof(property));
            if (slots.TryGetValue(property, out var slot))
                return GetSlot(property, false).Value;
            if (property.DefaultValueCreator != null)
                return GetSlot(property, true).Value;
            return property.DefaultValue;
        }

        public bool IsSet(BindableProperty property) => slots.TryGetValue(property, out var slot) && slot.IsSet;

        public void SetValue(BindableProperty property, object value)
        {
            if (property.IsReadOnly)
                throw new InvalidOperationException($"The BindableProperty \"{property.PropertyName}\" is readonly.");
            SetValueCore(property, value, true, true);
        }

        public void SetValue(BindablePropertyKey propertyKey, object value) => SetValueCore(propertyKey.BindableProperty, value, true, true);

        internal void SetValueCore(BindableProperty property, object value, bool clearOneWayBindings, bool clearDynamicResource, bool fromBinding = false)
        {
            if (property == null)
                throw new ArgumentNullException(nameof(property));
            // This stub throws when the value cannot be converted; Xamarin.Forms only logs a
            // warning and leaves the property unchanged.
            if (!property.TryConvert(ref value))
                throw new ArgumentException($"Value of type {value?.GetType().Name ?? "null"} cannot be converted to {property.ReturnType.Name} for {property.PropertyName}");
            if (property.ValidateValue != null && !property.ValidateValue(this, value))
                throw new ArgumentException($"Value is an invalid value for {property.PropertyName}", nameof(value));
            if (property.CoerceValue != null)
                value = property.CoerceValue(this, value);
            var slot = GetSlot(property, true);
            if (!fromBinding && slot.Binding != null && clearOneWayBindings)
            {
                var mode = slot.Binding.Mode;
                if (mode == BindingMode.OneWay || mode == BindingMode.OneTime)
                    RemoveBinding(property);
            }
            if (clearDynamicResource)
                slot.DynamicKey = null;
            var old = slot.Value;
            slot.IsSet = true;
            if (Equals(old, value) && (property != BindingContextProperty || ReferenceEquals(old, value)))
                return;
            // Only the property's own callback runs here; Xamarin.Forms also raises the object's
            // PropertyChanging event before the value changes.
            property.PropertyChanging?.Invoke(this, old, value);
            slot.Value = value;
            if (!fromBinding)
                slot.Binding?.TargetChanged();
            OnPropertyChanged(property.PropertyName);
            property.PropertyChanged?.Invoke(this, old, value);
        }

        public void ClearValue(BindableProperty property)
        {
            if (property.IsReadOnly)
                throw new InvalidOperationException($"The BindableProperty \"{property.PropertyName}\" is readonly.");
            ClearValueCore(property);
        }

        void ClearValueCore(BindableProperty property)
        {
            if (!slots.TryGetValue(property, out var slot) || !slot.IsSet)
                return;
            var old = GetValue(property);
            var value = property.DefaultValueCreator != null ? property.DefaultValueCreator(this) : property.DefaultValue;
            property.PropertyChanging?.Invoke(this, old, value);
            slot.Value = value;
            slot.IsSet = false;
            OnPropertyChanged(property.PropertyName);
            property.PropertyChanged?.Invoke(this, old, value);
        }

        public void SetBinding(BindableProperty targetProperty, BindingBase binding)
        {
            if (targetProperty == null)
                throw new ArgumentNullException(nameof(targetProperty));
            if (binding == null)
                throw new ArgumentNullException(nameof(binding));
            RemoveBinding(targetProperty);
            var slot = GetSlot(targetProperty, true);
            slot.DynamicKey = null;
            slot.Binding = binding.CreateExpression(this, targetProperty);
            slot.Binding.Apply(targetProperty == BindingContextProperty ? inheritedContext : BindingContext);
        }

        public void RemoveBinding(BindableProperty property)
        {
            if (slots.TryGetValue(property, out var slot) && slot.Binding != null)
            {
                slot.Binding.Unapply();
                slot.Binding = null;
            }
        }

        internal BindingBase GetBinding(BindableProperty property) =>
            slots.TryGetValue(property, out var slot) ? slot.Binding?.Binding : null;

        internal void SetDynamicResourceCore(BindableProperty property, string key)
        {
            RemoveBinding(property);
            GetSlot(property, true).DynamicKey = key;
        }

        internal string GetDynamicResourceKey(BindableProperty property) =>
            slots.TryGetValue(property, out var slot) ? slot.DynamicKey : null;

        internal IEnumerable<KeyValuePair<BindableProperty, string>> DynamicResources()
        {
            foreach (var pair in new List<KeyValuePair<BindableProperty, Slot>>(slots))
            {
                if (pair.Value.DynamicKey != null)
                    yield return new KeyValuePair<BindableProperty, string>(pair.Key, pair.Value.DynamicKey);
            }
        }

        internal void SetValueFromResource(BindableProperty property, object value)
        {
            var key = GetDynamicResourceKey(property);
            SetValueCore(property, value, true, false);
            GetSlot(property, true).DynamicKey = key;
        }

        public static void SetInheritedBindingContext(BindableObject bindable, object value)
        {
            if (bindable.IsSet(BindingContextProperty) && bindable.GetBinding(BindingContextProperty) == null)
                return;
            if (ReferenceEquals(bindable.inheritedContext, value))
                return;
            bindable.inheritedContext = value;
            var contextBinding = bindable.slots.TryGetValue(BindingContextProperty, out var slot) ? slot.Binding : null;
            if (contextBinding != null)
            {
                contextBinding.Apply(value);
                return;
            }
            bindable.OnPropertyChanged(nameof(BindingContext));
            bindable.BindingContextPropertyChanged(value);
        }

        void BindingContextPropertyChanged(object context)
        {
            if (applyingBindingContext)
                return;
            applyingBindingContext = true;
            try
            {
                foreach (var pair in new List<KeyValuePair<BindableProperty, Slot>>(slots))
                {
                    if (pair.Key != BindingContextProperty && pair.Value.Binding != null)
                        pair.Value.Binding.Apply(BindingContext);
                }
            }
            finally
            {
                applyingBindingContext = false;
            }
            OnBindingContextChanged();
        }

        protected virtual void OnBindingContextChanged()
        {
            BindingContextChanged?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public static class BindableObjectExtensions
    {
        public static void SetBinding(this BindableObject self, BindableProperty targetProperty, string path, BindingMode mode = BindingMode.Default,
            IValueConverter converter = null, string stringFormat = null)
        {
            self.SetBinding(targetProperty, new Binding(path, mode, converter, stringFormat: stringFormat));
        }
    }
}
