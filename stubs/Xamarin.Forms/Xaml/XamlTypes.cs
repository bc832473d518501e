// Stand-in for Xamarin.Forms (Xamarin.Forms.Xaml): resolution of XAML type names and conversion of attribute strings.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Xamarin.Forms.Xaml
{
    static class XamlTypes
    {
        internal const string FormsUri = "http://xamarin.com/schemas/2014/forms";
        internal const string X2009 = "http://schemas.microsoft.com/winfx/2009/xaml";
        internal const string X2006 = "http://schemas.microsoft.com/winfx/2006/xaml";

        static readonly Dictionary<string, Type> XPrimitives = new Dictionary<string, Type>
        {
            ["Object"] = typeof(object), ["String"] = typeof(string), ["Boolean"] = typeof(bool), ["Char"] = typeof(char),
            ["Byte"] = typeof(byte), ["Int16"] = typeof(short), ["Int32"] = typeof(int), ["Int64"] = typeof(long),
            ["Single"] = typeof(float), ["Double"] = typeof(double), ["Decimal"] = typeof(decimal),
            ["TimeSpan"] = typeof(TimeSpan), ["DateTime"] = typeof(DateTime), ["Uri"] = typeof(Uri),
        };

        static readonly ConcurrentDictionary<string, Type> byName = new ConcurrentDictionary<string, Type>();
        static readonly ConcurrentDictionary<string, int> misses = new ConcurrentDictionary<string, int>();
        static readonly HashSet<Assembly> referencesLoaded = new HashSet<Assembly>();
        static bool baseDirectoryLoaded;
        static Dictionary<string, List<string>> xmlnsMap;
        static int xmlnsAssemblyCount;

        internal static bool IsX(string uri) => uri == X2009 || uri == X2006;

        internal static void LoadReferences(Assembly assembly)
        {
            lock (referencesLoaded)
            {
                var todo = new Stack<Assembly>();
                todo.Push(assembly);
                while (todo.Count > 0)
                {
                    var a = todo.Pop();
                    if (!referencesLoaded.Add(a))
                        continue;
                    foreach (var name in a.GetReferencedAssemblies())
                    {
                        try
                        {
                            todo.Push(Assembly.Load(name));
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }

        static Type FindType(string fullName)
        {
            var assemblies = AppDomain.CurrentDomain.GetAssemblies();
            if (byName.TryGetValue(fullName, out var cached))
                return cached;
            if (misses.TryGetValue(fullName, out var count) && count == assemblies.Length)
                return null;
            var type = Type.GetType(fullName, false);
            if (type == null)
            {
                foreach (var asm in assemblies)
                {
                    if (asm.IsDynamic)
                        continue;
                    type = asm.GetType(fullName, false);
                    if (type != null)
                        break;
                }
            }
            if (type != null)
                byName[fullName] = type;
            else if (LoadBaseDirectory())
                return FindType(fullName);
            else
                misses[fullName] = assemblies.Length;
            return type;
        }

        static bool LoadBaseDirectory()
        {
            lock (referencesLoaded)
            {
                if (baseDirectoryLoaded)
                    return false;
                baseDirectoryLoaded = true;
            }
            var loaded = new HashSet<string>(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetName().Name), StringComparer.OrdinalIgnoreCase);
            foreach (var file in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
            {
                if (loaded.Contains(Path.GetFileNameWithoutExtension(file)))
                    continue;
                try
                {
                    Assembly.Load(AssemblyName.GetAssemblyName(file));
                }
                catch (Exception)
                {
                }
            }
            return true;
        }

        static IEnumerable<string> ClrNamespaces(string uri)
        {
            if (uri.StartsWith("clr-namespace:", StringComparison.Ordinal) || uri.StartsWith("using:", StringComparison.Ordinal))
            {
                var s = uri.Substring(uri.IndexOf(':') + 1);
                var semi = s.IndexOf(';');
                return new[] { (semi >= 0 ? s.Substring(0, semi) : s).Trim() };
            }
            var map = XmlnsMap();
            var list = new List<string>();
            if (uri == FormsUri || IsX(uri))
                list.AddRange(new[] { "Xamarin.Forms", "Xamarin.Forms.Xaml" });
            if (map.TryGetValue(uri, out var mapped))
                list.AddRange(mapped);
            return list;
        }

        static Dictionary<string, List<string>> XmlnsMap()
        {
            var assemblies = AppDomain.CurrentDomain.GetAssemblies();
            lock (byName)
            {
                if (xmlnsMap != null && xmlnsAssemblyCount == assemblies.Length)
                    return xmlnsMap;
                var map = new Dictionary<string, List<string>>();
                foreach (var asm in assemblies)
                {
                    if (asm.IsDynamic)
                        continue;
                    IEnumerable<XmlnsDefinitionAttribute> attrs;
                    try
                    {
                        attrs = asm.GetCustomAttributes<XmlnsDefinitionAttribute>();
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                    foreach (var a in attrs)
                    {
                        if (!map.TryGetValue(a.XmlNamespace, out var list))
                            map[a.XmlNamespace] = list = new List<string>();
                        if (!list.Contains(a.ClrNamespace))
                            list.Add(a.ClrNamespace);
                    }
                }
                xmlnsAssemblyCount = assemblies.Length;
                return xmlnsMap = map;
            }
        }

        internal static Type Resolve(string uri, string name, Type[] typeArgs = null, bool markupExtension = false)
        {
            if (IsX(uri) && typeArgs == null && XPrimitives.TryGetValue(name, out var prim))
                return prim;
            var suffix = typeArgs == null || typeArgs.Length == 0 ? "" : "`" + typeArgs.Length;
            foreach (var ns in ClrNamespaces(uri))
            {
                var t = (markupExtension ? FindType(ns + "." + name + "Extension" + suffix) : null) ?? FindType(ns + "." + name + suffix);
                if (t != null)
                    return suffix.Length > 0 ? t.MakeGenericType(typeArgs) : t;
            }
            return null;
        }

        internal static Type ResolveQualified(string qualifiedName, XElement scope, bool markupExtension = false)
        {
            qualifiedName = qualifiedName.Trim();
            var colon = qualifiedName.IndexOf(':');
            var prefix = colon < 0 ? "" : qualifiedName.Substring(0, colon);
            var ns = prefix.Length == 0 ? scope.GetDefaultNamespace() : scope.GetNamespaceOfPrefix(prefix);
            if (ns == null)
                throw new XamlParseException($"Undeclared xmlns prefix '{prefix}'", scope);
            return Resolve(ns.NamespaceName, qualifiedName.Substring(colon + 1), null, markupExtension);
        }

        internal static Type[] ParseTypeArguments(string typeArgs, XElement scope)
        {
            if (string.IsNullOrWhiteSpace(typeArgs))
                return null;
            return typeArgs.Split(',').Select(a => ResolveQualified(a, scope)
                ?? throw new XamlParseException($"Type argument {a.Trim()} not found", scope)).ToArray();
        }

        internal static bool TryConvert(string s, Type type, Type ownerType, out object result)
        {
            result = null;
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (target == typeof(string) || target == typeof(object))
            {
                result = s;
                return true;
            }
            var text = s.Trim();
            var inv = CultureInfo.InvariantCulture;
            if (target == typeof(Color))
                return TryColor(text, out result);
            if (target == typeof(GridLength))
                return TryGridLength(text, out result);
            if (target == typeof(RowDefinitionCollection) || target == typeof(ColumnDefinitionCollection))
            {
                var lengths = text.Split(',').Select(p => TryGridLength(p.Trim(), out var g) ? (GridLength)g : throw new FormatException(p)).ToList();
                if (target == typeof(RowDefinitionCollection))
                {
                    var rows = new RowDefinitionCollection();
                    rows.AddRange(lengths.Select(l => new RowDefinition { Height = l }));
                    result = rows;
                }
                else
                {
                    var columns = new ColumnDefinitionCollection();
                    columns.AddRange(lengths.Select(l => new ColumnDefinition { Width = l }));
                    result = columns;
                }
                return true;
            }
            if (typeof(ImageSource).IsAssignableFrom(target))
            {
                // Only http and https URIs go to FromUri here. Xamarin.Forms' ImageSourceConverter
                // sends any absolute URI whose scheme is not file to FromUri.
                result = Uri.TryCreate(text, UriKind.Absolute, out var uri) && (uri.Scheme == "http" || uri.Scheme == "https")
                    ? ImageSource.FromUri(uri) : ImageSource.FromFile(text);
                return target.IsInstanceOfType(result);
            }
            if (target == typeof(Uri))
            {
                result = new Uri(text, UriKind.RelativeOrAbsolute);
                return true;
            }
            if (target == typeof(TimeSpan))
            {
                result = TimeSpan.Parse(text, inv);
                return true;
            }
            if (target == typeof(Type))
                return false;
            if (target == typeof(IVisual))
            {
                result = typeof(VisualMarker).GetProperty(text, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase)?.GetValue(null);
                return result != null;
            }
            if (target.IsEnum)
            {
                result = Enum.Parse(target, text.Replace('|', ','), true);
                return true;
            }
            if (target == typeof(bool))
            {
                result = bool.Parse(text);
                return true;
            }
            if (target == typeof(char))
            {
                result = s.Length > 0 ? s[0] : '\0';
                return true;
            }
            if (target.IsPrimitive || target == typeof(decimal))
            {
                // Named sizes such as Large are accepted for any double or float target here. In
                // Xamarin.Forms only properties that carry FontSizeConverter take them.
                if ((target == typeof(double) || target == typeof(float)) && Enum.TryParse<NamedSize>(text, true, out var named) && !char.IsDigit(text[0]))
                {
                    result = Convert.ChangeType(Device.GetNamedSize(named, ownerType), target, inv);
                    return true;
                }
                result = Convert.ChangeType(double.Parse(text, NumberStyles.Float, inv), target, inv);
                return true;
            }
            if (TypeConverterOf(target) is TypeConverter converter)
            {
                result = converter.ConvertFromInvariantString(text);
                return true;
            }
            if (StaticMember(target, text, out result))
                return true;
            if (target.IsValueType && TryNumericStruct(text, target, out result))
                return true;
            return BindableProperty.TryConvert(s, target, out result) && result != null;
        }

        internal static TypeConverter TypeConverterOf(MemberInfo member)
        {
            var name = member?.GetCustomAttribute<TypeConverterAttribute>()?.ConverterTypeName;
            var type = name == null ? null : Type.GetType(name, false);
            return type == null ? null : Activator.CreateInstance(type) as TypeConverter;
        }

        static bool StaticMember(Type target, string name, out object result)
        {
            const BindingFlags flags = BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase;
            var field = target.GetField(name, flags);
            if (field != null && target.IsAssignableFrom(field.FieldType))
            {
                result = field.GetValue(null);
                return true;
            }
            var prop = target.GetProperty(name, flags);
            if (prop != null && prop.GetIndexParameters().Length == 0 && target.IsAssignableFrom(prop.PropertyType))
            {
                result = prop.GetValue(null);
                return true;
            }
            result = null;
            return false;
        }

        static bool TryNumericStruct(string text, Type target, out object result)
        {
            result = null;
            var parts = text.Split(',');
            var values = new object[parts.Length];
            for (var i = 0; i < parts.Length; i++)
            {
                var p = parts[i].Trim();
                if (p.Equals("AutoSize", StringComparison.OrdinalIgnoreCase))
                    values[i] = -1d;
                else if (double.TryParse(p, NumberStyles.Float, CultureInfo.InvariantCulture, out var d))
                    values[i] = d;
                else
                    return false;
            }
            foreach (var ctor in target.GetConstructors())
            {
                var ps = ctor.GetParameters();
                if (ps.Length != values.Length || ps.Any(p => !p.ParameterType.IsPrimitive))
                    continue;
                result = ctor.Invoke(ps.Select((p, i) => Convert.ChangeType(values[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
                return true;
            }
            return false;
        }

        static bool TryGridLength(string text, out object result)
        {
            result = null;
            if (text.Equals("Auto", StringComparison.OrdinalIgnoreCase))
                result = GridLength.Auto;
            else if (text.EndsWith("*", StringComparison.Ordinal))
                result = new GridLength(text.Length == 1 ? 1 : double.Parse(text.Substring(0, text.Length - 1), CultureInfo.InvariantCulture), GridUnitType.Star);
            else if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var d))
                result = new GridLength(d);
            return result != null;
        }

        static bool TryColor(string text, out object result)
        {
            result = null;
            if (text.StartsWith("#", StringComparison.Ordinal))
            {
                result = Color.FromHex(text);
                return true;
            }
            if (text.StartsWith("Color.", StringComparison.Ordinal))
                text = text.Substring(6);
            if (StaticMember(typeof(Color), text, out result))
                return true;
            var parts = text.Split(',');
            if (parts.Length >= 3 && parts.Length <= 4 && parts.All(p => double.TryParse(p, NumberStyles.Float, CultureInfo.InvariantCulture, out _)))
            {
                var v = parts.Select(p => double.Parse(p, CultureInfo.InvariantCulture)).ToArray();
                result = new Color(v[0], v[1], v[2], v.Length > 3 ? v[3] : 1);
                return true;
            }
            return false;
        }
    }
}
