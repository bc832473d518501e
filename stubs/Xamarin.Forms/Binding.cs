// Stand-in for Xamarin.Forms: bindings and their live expressions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Xamarin.Forms
{
    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    public abstract class BindingBase
    {
        /// <summary>
        /// This stub lets Mode and StringFormat change at any time. Xamarin.Forms throws
        /// InvalidOperationException when a binding is changed while it is applied, and it rejects
        /// undefined modes.
        /// </summary>
        public BindingMode Mode { get; set; }
        public string StringFormat { get; set; }

        internal abstract BindingExpressionBase CreateExpression(BindableObject target, BindableProperty property);
    }

    abstract class BindingExpressionBase
    {
        protected BindingExpressionBase(BindingBase binding, BindableProperty property)
        {
            Binding = binding;
            Mode = binding.Mode == BindingMode.Default ? property.DefaultBindingMode : binding.Mode;
        }

        public BindingBase Binding { get; }
        public BindingMode Mode { get; }

        public abstract void Apply(object context);

        public abstract void Unapply();

        public abstract void TargetChanged();
    }

    public sealed class Binding : BindingBase
    {
        public const string SelfPath = ".";

        public Binding()
        {
        }

        public Binding(string path, BindingMode mode = BindingMode.Default, IValueConverter converter = null, object converterParameter = null,
            string stringFormat = null, object source = null)
        {
            // This stub does not check the path. Xamarin.Forms throws for a null or blank path,
            // while here such a path binds to the context itself (see Parse).
            Path = path;
            Mode = mode;
            Converter = converter;
            ConverterParameter = converterParameter;
            StringFormat = stringFormat;
            Source = source;
        }

        public string Path { get; set; }
        public IValueConverter Converter { get; set; }
        public object ConverterParameter { get; set; }
        public object Source { get; set; }

        internal override BindingExpressionBase CreateExpression(BindableObject target, BindableProperty property) =>
            new BindingExpression(this, target, property);
    }

    sealed class BindingExpression : BindingExpressionBase
    {
        sealed class Part
        {
            public string Name;
            public object[] Index;
            public object Owner;
        }

        readonly List<Part> parts = new List<Part>();
        readonly List<Action> unsubscribes = new List<Action>();
        readonly BindableObject target;
        readonly BindableProperty property;
        object context;
        bool applied;
        bool updating;

        public BindingExpression(Binding binding, BindableObject target, BindableProperty property) : base(binding, property)
        {
            this.binding = binding;
            this.target = target;
            this.property = property;
            Parse(binding.Path);
        }

        readonly Binding binding;

        void Parse(string path)
        {
            path = path?.Trim() ?? "";
            if (path.Length == 0 || path == Xamarin.Forms.Binding.SelfPath)
                return;
            foreach (var raw in path.Split('.'))
            {
                var piece = raw.Trim();
                var bracket = piece.IndexOf('[');
                if (bracket < 0)
                {
                    if (piece.Length > 0)
                        parts.Add(new Part { Name = piece });
                    continue;
                }
                if (bracket > 0)
                    parts.Add(new Part { Name = piece.Substring(0, bracket) });
                while (bracket >= 0)
                {
                    var end = piece.IndexOf(']', bracket);
                    parts.Add(new Part { Name = "Item", Index = new object[] { piece.Substring(bracket + 1, end - bracket - 1).Trim() } });
                    bracket = piece.IndexOf('[', end);
                }
            }
        }

        public override void Apply(object inheritedContext)
        {
            if (Mode == BindingMode.OneTime && applied && ReferenceEquals(context, binding.Source ?? inheritedContext))
                return;
            Unapply();
            context = binding.Source ?? inheritedContext;
            applied = true;
            if (Mode == BindingMode.OneWayToSource)
            {
                Subscribe(false);
                TargetChanged();
                return;
            }
            Subscribe(Mode != BindingMode.OneTime);
            SourceChanged();
        }

        public override void Unapply()
        {
            foreach (var unsubscribe in unsubscribes)
                unsubscribe();
            unsubscribes.Clear();
        }

        void Subscribe(bool listen)
        {
            var current = context;
            foreach (var part in parts)
            {
                part.Owner = current;
                if (current == null)
                    continue;
                if (listen)
                    Listen(current, part);
                current = TryRead(current, part, out var next) ? next : null;
            }
        }

        void Listen(object owner, Part part)
        {
            if (owner is INotifyPropertyChanged npc)
            {
                PropertyChangedEventHandler handler = (s, e) =>
                {
                    if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == part.Name
                        || (part.Index != null && (e.PropertyName == "Item[]" || e.PropertyName.StartsWith("Item[", StringComparison.Ordinal))))
                        Reapply();
                };
                // This stub subscribes with a strong handler. Xamarin.Forms listens through weak
                // proxies, so the source does not keep the binding alive.
                npc.PropertyChanged += handler;
                unsubscribes.Add(() => npc.PropertyChanged -= handler);
            }
            if (part.Index != null && owner is INotifyCollectionChanged incc)
            {
                NotifyCollectionChangedEventHandler handler = (s, e) => Reapply();
                incc.CollectionChanged += handler;
                unsubscribes.Add(() => incc.CollectionChanged -= handler);
            }
        }

        void Reapply()
        {
            if (updating)
                return;
            Unapply();
            Subscribe(true);
            SourceChanged();
        }

        static PropertyInfo FindProperty(Type type, string name)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var p = t.GetProperty(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (p != null && p.GetIndexParameters().Length == 0)
                    return p;
            }
            return type.GetInterfaces().Select(i => i.GetProperty(name)).FirstOrDefault(p => p != null);
        }

        static PropertyInfo FindIndexer(Type type, object key, out object index)
        {
            index = key;
            foreach (var p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                var ps = p.GetIndexParameters();
                if (ps.Length != 1)
                    continue;
                if (BindableProperty.TryConvert(key, ps[0].ParameterType, out var converted))
                {
                    index = converted;
                    return p;
                }
            }
            return null;
        }

        static bool TryRead(object owner, Part part, out object value)
        {
            value = null;
            try
            {
                if (part.Index != null)
                {
                    var key = part.Index[0];
                    if (owner is IList list && int.TryParse(key as string, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i))
                    {
                        if (i < 0 || i >= list.Count)
                            return false;
                        value = list[i];
                        return true;
                    }
                    var indexer = FindIndexer(owner.GetType(), key, out var index);
                    if (indexer == null)
                        return false;
                    value = indexer.GetValue(owner, new[] { index });
                    return true;
                }
                var p = FindProperty(owner.GetType(), part.Name);
                // This stub drops a missing property silently; Xamarin.Forms also logs a binding
                // warning naming the property and the source type.
                if (p == null || p.GetMethod == null)
                    return false;
                value = p.GetValue(owner);
                return true;
            }
            catch (TargetInvocationException)
            {
                return false;
            }
            catch (KeyNotFoundException)
            {
                return false;
            }
        }

        void SourceChanged()
        {
            object value;
            var ok = true;
            if (parts.Count == 0)
                value = context;
            else
            {
                var last = parts[parts.Count - 1];
                value = null;
                ok = last.Owner != null && TryRead(last.Owner, last, out value);
            }
            // An unreadable path gives the property's default in this stub. Xamarin.Forms uses the
            // binding's FallbackValue first, and TargetNullValue when the source value is null.
            if (!ok)
            {
                value = property.DefaultValueCreator != null ? property.DefaultValueCreator(target) : property.DefaultValue;
                Push(value);
                return;
            }
            if (binding.Converter != null)
                value = binding.Converter.Convert(value, property.ReturnType, binding.ConverterParameter, CultureInfo.CurrentUICulture);
            if (binding.StringFormat != null && value != null)
                value = string.Format(CultureInfo.CurrentCulture, binding.StringFormat, value);
            if (!property.TryConvert(ref value))
                value = property.DefaultValue;
            Push(value);
        }

        void Push(object value)
        {
            updating = true;
            try
            {
                target.SetValueCore(property, value, false, false, true);
            }
            finally
            {
                updating = false;
            }
        }

        public override void TargetChanged()
        {
            if (updating || (Mode != BindingMode.TwoWay && Mode != BindingMode.OneWayToSource))
                return;
            var value = target.GetValue(property);
            object owner;
            if (parts.Count == 0 || (owner = parts[parts.Count - 1].Owner) == null)
                return;
            var last = parts[parts.Count - 1];
            Type type;
            PropertyInfo p;
            object index = null;
            if (last.Index != null)
            {
                p = FindIndexer(owner.GetType(), last.Index[0], out index);
                if (owner is IList && int.TryParse(last.Index[0] as string, out var i))
                    index = i;
            }
            else
                p = FindProperty(owner.GetType(), last.Name);
            if (p == null || p.SetMethod == null)
                return;
            type = p.PropertyType;
            if (binding.Converter != null)
                value = binding.Converter.ConvertBack(value, type, binding.ConverterParameter, CultureInfo.CurrentUICulture);
            if (!BindableProperty.TryConvert(value, type, out var converted))
                return;
            updating = true;
            try
            {
                if (index != null)
                    p.SetValue(owner, converted, new[] { index });
                else
                    p.SetValue(owner, converted);
            }
            finally
            {
                updating = false;
            }
        }
    }

    public interface IMultiValueConverter
    {
        object Convert(object[] values, Type targetType, object parameter, CultureInfo culture);
        object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture);
    }

    [ContentProperty(nameof(Bindings))]
    public sealed class MultiBinding : BindingBase
    {
        public IList<BindingBase> Bindings { get; set; } = new List<BindingBase>();
        public IMultiValueConverter Converter { get; set; }
        public object ConverterParameter { get; set; }

        internal override BindingExpressionBase CreateExpression(BindableObject target, BindableProperty property) =>
            new MultiBindingExpression(this, target, property);
    }

    sealed class MultiBindingExpression : BindingExpressionBase
    {
        sealed class Proxy : BindableObject
        {
        }

        readonly MultiBinding binding;
        readonly BindableObject target;
        readonly BindableProperty property;
        readonly List<Proxy> proxies = new List<Proxy>();
        readonly BindableProperty valueProperty;
        bool applying;

        public MultiBindingExpression(MultiBinding binding, BindableObject target, BindableProperty property) : base(binding, property)
        {
            this.binding = binding;
            this.target = target;
            this.property = property;
            valueProperty = BindableProperty.Create("Value", typeof(object), typeof(Proxy), null, propertyChanged: (b, o, n) => Update());
        }

        public override void Apply(object context)
        {
            Unapply();
            applying = true;
            foreach (var child in binding.Bindings)
            {
                var proxy = new Proxy();
                proxies.Add(proxy);
                proxy.SetBinding(valueProperty, child);
                proxy.BindingContext = context;
            }
            applying = false;
            Update();
        }

        public override void Unapply()
        {
            foreach (var proxy in proxies)
                proxy.RemoveBinding(valueProperty);
            proxies.Clear();
        }

        void Update()
        {
            if (applying)
                return;
            var values = proxies.Select(p => p.GetValue(valueProperty)).ToArray();
            object value;
            if (binding.Converter != null)
                value = binding.Converter.Convert(values, property.ReturnType, binding.ConverterParameter, CultureInfo.CurrentUICulture);
            else if (binding.StringFormat != null)
                value = string.Format(CultureInfo.CurrentCulture, binding.StringFormat, values);
            else
                value = values.FirstOrDefault();
            if (!property.TryConvert(ref value))
                value = property.DefaultValue;
            target.SetValueCore(property, value, false, false, true);
        }

        /// <summary>
        /// The body is empty in this stub, so changes to the target never reach the child sources.
        /// Xamarin.Forms sends them back through the converter's ConvertBack in TwoWay and
        /// OneWayToSource modes.
        /// </summary>
        public override void TargetChanged()
        {
        }
    }
}
