// Stand-in for Xamarin.Forms (Xamarin.Forms.Xaml): markup extensions ({Binding}, {StaticResource}, {x:Static}, ...) for the XAML loader.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;

namespace Xamarin.Forms.Xaml
{
    sealed partial class XamlBuilder
    {
        sealed class Markup
        {
            public string TypeName;
            public List<KeyValuePair<string, object>> Args = new List<KeyValuePair<string, object>>();

            public object Get(string name, bool positional = true)
            {
                foreach (var a in Args)
                {
                    if (a.Key == name)
                        return a.Value;
                }
                return positional ? Args.FirstOrDefault(a => a.Key == null).Value : null;
            }
        }

        static bool IsMarkup(string value) => value.StartsWith("{", StringComparison.Ordinal) && !value.StartsWith("{}", StringComparison.Ordinal);

        static Markup Parse(string s, ref int i, XObject at)
        {
            i++;
            var m = new Markup();
            while (i < s.Length && char.IsWhiteSpace(s[i]))
                i++;
            var start = i;
            while (i < s.Length && !char.IsWhiteSpace(s[i]) && s[i] != '}' && s[i] != ',')
                i++;
            m.TypeName = s.Substring(start, i - start);
            while (true)
            {
                while (i < s.Length && (char.IsWhiteSpace(s[i]) || s[i] == ','))
                    i++;
                if (i >= s.Length)
                    throw Error($"Unterminated markup extension {s}", at);
                if (s[i] == '}')
                {
                    i++;
                    return m;
                }
                string key = null;
                var keyEnd = i;
                while (keyEnd < s.Length && s[keyEnd] != '=' && s[keyEnd] != ',' && s[keyEnd] != '}' && s[keyEnd] != '{' && s[keyEnd] != '\'' && s[keyEnd] != '"')
                    keyEnd++;
                if (keyEnd < s.Length && s[keyEnd] == '=')
                {
                    key = s.Substring(i, keyEnd - i).Trim();
                    i = keyEnd + 1;
                    while (i < s.Length && char.IsWhiteSpace(s[i]))
                        i++;
                }
                m.Args.Add(new KeyValuePair<string, object>(key, ParseValue(s, ref i, at)));
            }
        }

        static object ParseValue(string s, ref int i, XObject at)
        {
            if (i < s.Length && s[i] == '{')
                return Parse(s, ref i, at);
            var sb = new StringBuilder();
            if (i < s.Length && (s[i] == '\'' || s[i] == '"'))
            {
                var quote = s[i++];
                while (i < s.Length && s[i] != quote)
                {
                    if (s[i] == '\\' && i + 1 < s.Length)
                        i++;
                    sb.Append(s[i++]);
                }
                i++;
                return sb.ToString();
            }
            var depth = 0;
            while (i < s.Length && (depth > 0 || s[i] != ',' && s[i] != '}'))
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                    i++;
                else if (s[i] == '{')
                    depth++;
                else if (s[i] == '}')
                    depth--;
                sb.Append(s[i++]);
            }
            return sb.ToString().Trim();
        }

        object EvaluateMarkup(string value, MemberRef member, XElement e)
        {
            var i = 0;
            var m = Parse(value, ref i, e);
            return Evaluate(m, member, e);
        }

        object Arg(object raw, XElement e) => raw is Markup m ? Evaluate(m, null, e) : raw;

        string StringArg(Markup m, string name, XElement e, bool positional = true) => Arg(m.Get(name, positional), e)?.ToString();

        object Evaluate(Markup m, MemberRef member, XElement e)
        {
            var colon = m.TypeName.IndexOf(':');
            var prefix = colon < 0 ? "" : m.TypeName.Substring(0, colon);
            var name = m.TypeName.Substring(colon + 1);
            var ns = (prefix.Length == 0 ? e.GetDefaultNamespace() : e.GetNamespaceOfPrefix(prefix))?.NamespaceName
                ?? throw Error($"Undeclared xmlns prefix '{prefix}'", e);
            if (XamlTypes.IsX(ns) || ns == XamlTypes.FormsUri)
            {
                switch (name)
                {
                    case "Binding":
                        return CreateBinding(m, e);
                    case "StaticResource":
                        return FindResource(StringArg(m, "Key", e), e);
                    case "DynamicResource":
                        return new DynamicResource(StringArg(m, "Key", e));
                    case "Static":
                        return StaticValue(StringArg(m, "Member", e), e);
                    case "Reference":
                        return Reference(StringArg(m, "Name", e), e);
                    case "Type":
                        var typeName = StringArg(m, "TypeName", e);
                        return XamlTypes.ResolveQualified(typeName, e) ?? throw Error($"Type {typeName} not found", e);
                    case "Null":
                        return null;
                    case "OnPlatform":
                    case "OnIdiom":
                        var key = name == "OnPlatform" ? Device.RuntimePlatform : Device.Idiom.ToString();
                        var chosen = m.Args.Any(a => a.Key == key) ? m.Get(key, false) : m.Get("Default");
                        var result = Arg(chosen, e);
                        var converter = Arg(m.Get("Converter", false), e) as IValueConverter;
                        return converter != null ? converter.Convert(result, member?.Type ?? typeof(object), Arg(m.Get("ConverterParameter", false), e), System.Globalization.CultureInfo.CurrentUICulture) : result;
                }
            }
            var type = XamlTypes.Resolve(ns, name, null, true) ?? throw Error($"Markup extension {m.TypeName} not found", e);
            var obj = Activator.CreateInstance(type);
            foreach (var a in m.Args)
            {
                var propName = a.Key ?? ContentProperty(type) ?? throw Error($"{type.Name} takes no positional argument", e);
                var prop = FindMember(obj, type, propName, e) ?? throw Error($"No property {propName} on {type.Name}", e);
                SetMember(obj, prop, Arg(a.Value, e), e);
            }
            // The extension gets a null service provider here. Xamarin.Forms passes ProvideValue a
            // provider that gives the target, a type resolver and the root object, so any
            // extension that reads serviceProvider receives null instead.
            return obj is IMarkupExtension me ? me.ProvideValue(null) : obj;
        }

        Binding CreateBinding(Markup m, XElement e)
        {
            var binding = new Binding { Path = StringArg(m, "Path", e) ?? "." };
            foreach (var a in m.Args.Where(a => a.Key != null && a.Key != "Path"))
            {
                var v = Arg(a.Value, e);
                switch (a.Key)
                {
                    case "Mode":
                        binding.Mode = (BindingMode)Enum.Parse(typeof(BindingMode), v.ToString(), true);
                        break;
                    case "Converter":
                        binding.Converter = (IValueConverter)v;
                        break;
                    case "ConverterParameter":
                        binding.ConverterParameter = v;
                        break;
                    case "StringFormat":
                        binding.StringFormat = v?.ToString();
                        break;
                    case "Source":
                        binding.Source = v;
                        break;
                    // UpdateSourceEventName is accepted but dropped in this stub, whereas
                    // Xamarin.Forms' BindingExtension copies it onto the Binding it creates.
                    case "UpdateSourceEventName":
                        break;
                    default:
                        throw Error($"Binding has no property {a.Key}", e);
                }
            }
            return binding;
        }

        object FindResource(string key, XElement e)
        {
            for (var i = stack.Count - 1; i >= 0; i--)
            {
                var rd = stack[i] as ResourceDictionary ?? (stack[i] as Element)?.OwnResources;
                if (rd != null && rd.TryGetValue(key, out var value))
                    return value;
            }
            for (var p = (stack.FirstOrDefault() as Element)?.Parent; p != null; p = p.Parent)
            {
                if (p.OwnResources != null && p.OwnResources.TryGetValue(key, out var value))
                    return value;
            }
            if (Application.Current?.OwnResources is ResourceDictionary app && app.TryGetValue(key, out var appValue))
                return appValue;
            throw Error($"StaticResource not found for key {key}", e);
        }

        object Reference(string name, XElement e)
        {
            var found = FindName(name?.Trim() ?? "");
            if (found != null)
                return found;
            if (!finishing)
                throw new PendingReferenceException();
            throw Error($"Can not find the object referenced by `{name}`", e);
        }

        static object StaticValue(string member, XElement e)
        {
            member = member?.Trim() ?? "";
            var dot = member.LastIndexOf('.');
            if (dot < 0)
                throw Error($"x:Static needs Type.Member, got {member}", e);
            var typeName = member.Substring(0, dot);
            var name = member.Substring(dot + 1);
            var type = XamlTypes.ResolveQualified(typeName, e);
            if (type == null && typeName.IndexOf('.') > 0)
            {
                var parts = typeName.Split('.');
                type = XamlTypes.ResolveQualified(parts[0], e);
                for (var k = 1; type != null && k < parts.Length; k++)
                    type = type.GetNestedType(parts[k], BindingFlags.Public | BindingFlags.NonPublic);
            }
            if (type == null)
                throw Error($"Type {typeName} not found for x:Static", e);
            const BindingFlags flags = BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly;
            for (var t = type; t != null; t = t.BaseType)
            {
                var prop = t.GetProperty(name, flags);
                if (prop != null)
                    return prop.GetValue(null);
                var field = t.GetField(name, flags);
                if (field != null)
                    return field.GetValue(null);
            }
            throw Error($"No static member {name} on {type.Name}", e);
        }
    }
}
