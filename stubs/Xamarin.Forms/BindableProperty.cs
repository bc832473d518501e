// Stand-in for Xamarin.Forms: bindable properties.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Xamarin.Forms
{
    public enum BindingMode
    {
        Default,
        TwoWay,
        OneWay,
        OneWayToSource,
        OneTime
    }

    public sealed class BindableProperty
    {
        public delegate bool ValidateValueDelegate(BindableObject bindable, object value);
        public delegate void BindingPropertyChangedDelegate(BindableObject bindable, object oldValue, object newValue);
        public delegate void BindingPropertyChangingDelegate(BindableObject bindable, object oldValue, object newValue);
        public delegate object CoerceValueDelegate(BindableObject bindable, object value);
        public delegate object CreateDefaultValueDelegate(BindableObject bindable);

        BindableProperty(string propertyName, Type returnType, Type declaringType, object defaultValue, BindingMode defaultBindingMode,
            ValidateValueDelegate validateValue, BindingPropertyChangedDelegate propertyChanged, BindingPropertyChangingDelegate propertyChanging,
            CoerceValueDelegate coerceValue, CreateDefaultValueDelegate defaultValueCreator, bool isReadOnly)
        {
            // This stub does not check the name or declaring type for null; Xamarin.Forms throws
            // ArgumentNullException for them.
            PropertyName = propertyName;
            ReturnType = returnType;
            DeclaringType = declaringType;
            // A default value of another type is converted in this stub when it can be, and kept
            // as it is otherwise. Xamarin.Forms throws ArgumentException when a non-null default
            // does not match the return type, and it also rejects an undefined binding mode.
            if (defaultValue == null && returnType.IsValueType && Nullable.GetUnderlyingType(returnType) == null)
                defaultValue = Activator.CreateInstance(returnType);
            else if (defaultValue != null && !returnType.IsInstanceOfType(defaultValue) && TryConvert(defaultValue, returnType, out var converted))
                defaultValue = converted;
            DefaultValue = defaultValue;
            DefaultBindingMode = defaultBindingMode == BindingMode.Default ? BindingMode.OneWay : defaultBindingMode;
            ValidateValue = validateValue;
            PropertyChanged = propertyChanged;
            PropertyChanging = propertyChanging;
            CoerceValue = coerceValue;
            DefaultValueCreator = defaultValueCreator;
            IsReadOnly = isReadOnly;
        }

        public string PropertyName { get; }
        public Type ReturnType { get; }
        public Type DeclaringType { get; }
        public object DefaultValue { get; }
        public BindingMode DefaultBindingMode { get; }
        public bool IsReadOnly { get; }
        internal ValidateValueDelegate ValidateValue { get; }
        internal BindingPropertyChangedDelegate PropertyChanged { get; }
        internal BindingPropertyChangingDelegate PropertyChanging { get; }
        internal CoerceValueDelegate CoerceValue { get; }
        internal CreateDefaultValueDelegate DefaultValueCreator { get; }

        public static BindableProperty Create(string propertyName, Type returnType, Type declaringType, object defaultValue = null,
            BindingMode defaultBindingMode = BindingMode.OneWay, ValidateValueDelegate validateValue = null,
            BindingPropertyChangedDelegate propertyChanged = null, BindingPropertyChangingDelegate propertyChanging = null,
            CoerceValueDelegate coerceValue = null, CreateDefaultValueDelegate defaultValueCreator = null)
        {
            return new BindableProperty(propertyName, returnType, declaringType, defaultValue, defaultBindingMode, validateValue,
                propertyChanged, propertyChanging, coerceValue, defaultValueCreator, false);
        }

        public static BindableProperty CreateAttached(string propertyName, Type returnType, Type declaringType, object defaultValue,
            BindingMode defaultBindingMode = BindingMode.OneWay, ValidateValueDelegate validateValue = null,
            BindingPropertyChangedDelegate propertyChanged = null, BindingPropertyChangingDelegate propertyChanging = null,
            CoerceValueDelegate coerceValue = null, CreateDefaultValueDelegate defaultValueCreator = null) =>
            Create(propertyName, returnType, declaringType, defaultValue, defaultBindingMode, validateValue, propertyChanged, propertyChanging,
                coerceValue, defaultValueCreator);

        public static BindablePropertyKey CreateReadOnly(string propertyName, Type returnType, Type declaringType, object defaultValue,
            BindingMode defaultBindingMode = BindingMode.OneWayToSource, ValidateValueDelegate validateValue = null,
            BindingPropertyChangedDelegate propertyChanged = null, BindingPropertyChangingDelegate propertyChanging = null,
            CoerceValueDelegate coerceValue = null, CreateDefaultValueDelegate defaultValueCreator = null)
        {
            return new BindablePropertyKey(new BindableProperty(propertyName, returnType, declaringType, defaultValue, defaultBindingMode,
                validateValue, propertyChanged, propertyChanging, coerceValue, defaultValueCreator, true));
        }

        internal bool TryConvert(ref object value)
        {
            if (value == null)
                return !ReturnType.IsValueType || Nullable.GetUnderlyingType(ReturnType) != null;
            if (ReturnType.IsInstanceOfType(value))
                return true;
            if (TryConvert(value, ReturnType, out var converted))
            {
                value = converted;
                return true;
            }
            return false;
        }

        /// <summary>
        /// This stub converts more widely than Xamarin.Forms. It turns any value into a string,
        /// parses strings as enums or through type converters, and passes any IConvertible to
        /// Convert.ChangeType. The library widens only a fixed set of simple types, uses a few
        /// well-known converters and implicit operators, and rejects everything else.
        /// </summary>
        internal static bool TryConvert(object value, Type type, out object result)
        {
            result = value;
            if (value == null)
                return !type.IsValueType || Nullable.GetUnderlyingType(type) != null;
            if (type.IsInstanceOfType(value))
                return true;
            var target = Nullable.GetUnderlyingType(type) ?? type;
            try
            {
                if (target == typeof(string))
                {
                    result = Convert.ToString(value, CultureInfo.InvariantCulture);
                    return true;
                }
                var implicitOp = FindImplicit(target, value.GetType(), target) ?? FindImplicit(value.GetType(), value.GetType(), target);
                if (implicitOp != null)
                {
                    result = implicitOp.Invoke(null, new[] { value });
                    return true;
                }
                if (value is string s)
                {
                    if (Xaml.XamlTypes.TypeConverterOf(target) is TypeConverter converter)
                    {
                        result = converter.ConvertFromInvariantString(s);
                        return true;
                    }
                    if (target.IsEnum)
                    {
                        result = Enum.Parse(target, s, true);
                        return true;
                    }
                }
                if (target.IsEnum && value is IConvertible)
                {
                    result = Enum.ToObject(target, value);
                    return true;
                }
                if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target))
                {
                    result = Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
                    return true;
                }
            }
            catch (Exception)
            {
            }
            result = null;
            return false;
        }

        static MethodInfo FindImplicit(Type owner, Type from, Type to)
        {
            return owner.GetMethods(BindingFlags.Public | BindingFlags.Static)
                .FirstOrDefault(m => m.Name == "op_Implicit" && m.ReturnType == to && m.GetParameters()[0].ParameterType.IsAssignableFrom(from));
        }

        public override string ToString() => PropertyName;
    }

    public sealed class BindablePropertyKey
    {
        internal BindablePropertyKey(BindableProperty property)
        {
            BindableProperty = property;
        }

        public BindableProperty BindableProperty { get; }
    }
}
