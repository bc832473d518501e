// Stand-in for Xamarin.Forms (Xamarin.Forms.Xaml): the run-time XAML loader behind InitializeComponent.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Xaml
{
    public static class Extensions
    {
        public static TXaml LoadFromXaml<TXaml>(this TXaml view, Type callingType)
        {
            var xaml = XamlResources.GetXaml(callingType)
                ?? throw new XamlParseException($"No embedded XAML with x:Class=\"{callingType.FullName}\" in {callingType.Assembly.GetName().Name}");
            XamlBuilder.Load(view, xaml, callingType.Assembly);
            return view;
        }

        public static TXaml LoadFromXaml<TXaml>(this TXaml view, string xaml)
        {
            XamlBuilder.Load(view, xaml, view.GetType().Assembly);
            return view;
        }
    }

    static class XamlResources
    {
        static readonly ConcurrentDictionary<Assembly, Dictionary<string, string>> maps = new ConcurrentDictionary<Assembly, Dictionary<string, string>>();

        internal static string GetXaml(Type type)
        {
            var map = maps.GetOrAdd(type.Assembly, Map);
            var name = type.IsGenericType ? type.GetGenericTypeDefinition().FullName.Split('`')[0] : type.FullName;
            if (!map.TryGetValue(name.Replace('+', '.'), out var resource))
                return null;
            using (var reader = new StreamReader(type.Assembly.GetManifestResourceStream(resource)))
                return reader.ReadToEnd();
        }

        static string Squash(string s) => new string(s.Where(char.IsLetterOrDigit).ToArray()).ToLowerInvariant();

        static Dictionary<string, string> Map(Assembly asm)
        {
            var map = new Dictionary<string, string>();
            var resources = asm.GetManifestResourceNames().Where(n => n.EndsWith(".xaml", StringComparison.OrdinalIgnoreCase)).OrderBy(n => n, StringComparer.Ordinal).ToList();
            foreach (var id in asm.GetCustomAttributes<XamlResourceIdAttribute>())
            {
                var name = id.Type?.IsGenericType == true ? id.Type.FullName.Split('`')[0] : id.Type?.FullName;
                var path = Squash(id.Path ?? "");
                var resource = resources.Contains(id.ResourceId) ? id.ResourceId : resources.FirstOrDefault(r => path.Length > 0 && Squash(r).EndsWith(path, StringComparison.Ordinal));
                if (name != null && resource != null)
                    map[name.Replace('+', '.')] = resource;
            }
            foreach (var resource in resources)
            {
                try
                {
                    using (var reader = XmlReader.Create(asm.GetManifestResourceStream(resource)))
                    {
                        reader.MoveToContent();
                        var cls = reader.GetAttribute("Class", XamlTypes.X2009) ?? reader.GetAttribute("Class", XamlTypes.X2006);
                        if (!string.IsNullOrEmpty(cls) && !map.ContainsKey(cls.Trim()))
                            map[cls.Trim()] = resource;
                    }
                }
                catch (XmlException)
                {
                }
            }
            return map;
        }
    }

    sealed partial class XamlBuilder
    {
        sealed class PendingReferenceException : Exception
        {
        }

        readonly object root;
        readonly List<INameScope> scopes;
        readonly List<object> stack;
        readonly HashSet<string> ignorable;
        readonly List<Action> pending = new List<Action>();
        bool finishing;

        XamlBuilder(object root, List<INameScope> scopes, List<object> stack, HashSet<string> ignorable)
        {
            this.root = root;
            this.scopes = scopes;
            this.stack = stack;
            this.ignorable = ignorable;
        }

        internal static void Load(object view, string xaml, Assembly assembly)
        {
            XamlTypes.LoadReferences(assembly);
            XDocument doc;
            try
            {
                doc = XDocument.Parse(xaml, LoadOptions.SetLineInfo);
            }
            catch (XmlException e)
            {
                throw new XamlParseException(e.Message, null, e);
            }
            var scope = view is BindableObject b ? NameScope.GetNameScope(b) ?? new NameScope() : new NameScope();
            if (view is BindableObject bindable)
                NameScope.SetNameScope(bindable, scope);
            var ignorable = new HashSet<string> { "http://schemas.openxmlformats.org/markup-compatibility/2006" };
            var ign = doc.Root.Attribute(XName.Get("Ignorable", "http://schemas.openxmlformats.org/markup-compatibility/2006"))?.Value;
            foreach (var prefix in (ign ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var ns = doc.Root.GetNamespaceOfPrefix(prefix);
                if (ns != null)
                    ignorable.Add(ns.NamespaceName);
            }
            var builder = new XamlBuilder(view, new List<INameScope> { scope }, new List<object>(), ignorable);
            builder.Register(doc.Root, view);
            builder.stack.Add(view);
            builder.Populate(view, doc.Root, null);
            builder.Finish();
        }

        void Finish()
        {
            finishing = true;
            foreach (var action in pending)
                action();
            pending.Clear();
            if (stack.FirstOrDefault() is Element top)
                ApplyImplicitStyles(top);
        }

        static void ApplyImplicitStyles(Element element)
        {
            (element as VisualElement)?.ApplyImplicitStyle();
            foreach (var child in element.LogicalChildren.ToList())
                ApplyImplicitStyles(child);
        }

        static XamlParseException Error(string message, XObject at, Exception inner = null) =>
            new XamlParseException(message, at as IXmlLineInfo, inner);

        static bool IsMember(XName name, string local) => XamlTypes.IsX(name.NamespaceName) && name.LocalName == local;

        static bool IsPropertyElement(XElement e) => e.Name.LocalName.IndexOf('.') > 0;

        void Register(XElement e, object value)
        {
            var name = e.Attribute(XName.Get("Name", XamlTypes.X2009))?.Value ?? e.Attribute(XName.Get("Name", XamlTypes.X2006))?.Value;
            // A name already in the scope is skipped without error and the first object keeps it,
            // while Xamarin.Forms reports a duplicate x:Name as a XamlParseException.
            if (string.IsNullOrEmpty(name) || scopes[0].FindByName(name) != null)
                return;
            scopes[0].RegisterName(name, value);
            if (value is Element element && element.StyleId == null)
                element.StyleId = name;
        }

        object FindName(string name)
        {
            foreach (var scope in scopes)
            {
                var found = scope.FindByName(name);
                if (found != null)
                    return found;
            }
            return null;
        }

        internal object CreateObject(XElement e)
        {
            var ns = e.Name.NamespaceName;
            var local = e.Name.LocalName;
            if (XamlTypes.IsX(ns))
            {
                switch (local)
                {
                    case "Null":
                        return null;
                    case "Type":
                        return XamlTypes.ResolveQualified(Attr(e, "TypeName"), e) ?? throw Error($"Type {Attr(e, "TypeName")} not found", e);
                    case "Static":
                        return StaticValue(Attr(e, "Member"), e);
                    case "Reference":
                        return Reference(Attr(e, "Name"), e);
                    case "Array":
                        var itemTypeName = Attr(e, "Type");
                        var itemType = (IsMarkup(itemTypeName) ? EvaluateMarkup(itemTypeName, null, e) as Type : XamlTypes.ResolveQualified(itemTypeName, e)) ?? typeof(object);
                        var items = Children(e).Select(c => Convert(CreateObject(c), itemType, null, c)).ToArray();
                        var array = Array.CreateInstance(itemType, items.Length);
                        Array.Copy(items, array, items.Length);
                        return array;
                }
            }
            var typeArgs = XamlTypes.ParseTypeArguments(e.Attribute(XName.Get("TypeArguments", XamlTypes.X2009))?.Value, e);
            if ((local == "OnPlatform" || local == "OnIdiom") && ns == XamlTypes.FormsUri)
                return OnElement(e, typeArgs?.FirstOrDefault() ?? typeof(object));
            var type = XamlTypes.Resolve(ns, local, typeArgs) ?? throw Error($"Type {local} not found in xmlns {ns}", e);
            if (typeof(ElementTemplate).IsAssignableFrom(type) && !typeof(DataTemplateSelector).IsAssignableFrom(type))
                return CreateTemplate(e, type);
            var text = e.HasElements ? null : e.Value;
            if (!string.IsNullOrWhiteSpace(text) && ContentProperty(type) == null && !e.Attributes().Any(a => !a.IsNamespaceDeclaration && !XamlTypes.IsX(a.Name.NamespaceName)))
            {
                var value = Convert(text, type, null, e);
                Register(e, value);
                return value;
            }
            var consumed = new HashSet<XName>();
            var obj = Instantiate(type, e, consumed);
            Register(e, obj);
            stack.Add(obj);
            try
            {
                Populate(obj, e, consumed);
            }
            finally
            {
                stack.RemoveAt(stack.Count - 1);
            }
            // ProvideValue gets a null service provider here, while Xamarin.Forms passes one, so
            // an extension that needs the target object or a type resolver gets nothing from it.
            if (obj is IMarkupExtension me)
                return me.ProvideValue(null);
            return obj;
        }

        static string Attr(XElement e, string name) => e.Attribute(name)?.Value ?? e.Value;

        IEnumerable<XElement> Children(XElement e) =>
            e.Elements().Where(c => !ignorable.Contains(c.Name.NamespaceName) && !IsMember(c.Name, "Arguments"));

        object CreateTemplate(XElement e, Type type)
        {
            var content = Children(e).FirstOrDefault(c => !IsPropertyElement(c));
            var outerScopes = scopes.ToList();
            var outerStack = stack.ToList();
            Func<object> factory = () =>
            {
                if (content == null)
                    return null;
                var scope = new NameScope();
                var builder = new XamlBuilder(root, new[] { (INameScope)scope }.Concat(outerScopes).ToList(), outerStack.ToList(), ignorable);
                var value = builder.CreateObject(content);
                if (value is BindableObject bindable)
                    NameScope.SetNameScope(bindable, scope);
                builder.stack.Insert(0, value);
                builder.Finish();
                return value;
            };
            var template = (ElementTemplate)Activator.CreateInstance(type, new object[] { factory });
            Register(e, template);
            return template;
        }

        object OnElement(XElement e, Type type)
        {
            var isPlatform = e.Name.LocalName == "OnPlatform";
            var key = isPlatform ? Device.RuntimePlatform : Device.Idiom.ToString();
            object Value(XElement holder, string attribute)
            {
                var attr = holder.Attribute(attribute);
                if (attr != null)
                    return IsMarkup(attr.Value) ? EvaluateMarkup(attr.Value, null, holder) : Convert(attr.Value, type, null, holder);
                var prop = Children(holder).FirstOrDefault(c => c.Name.LocalName.EndsWith("." + attribute, StringComparison.Ordinal));
                if (prop == null && attribute == "Value" && !holder.HasAttributes)
                    prop = holder;
                if (prop == null)
                    return null;
                var child = Children(prop).FirstOrDefault();
                return child != null ? Convert(CreateObject(child), type, null, child) : Convert(prop.Value, type, null, prop);
            }
            if (isPlatform)
            {
                foreach (var on in Children(e).Where(c => c.Name.LocalName == "On"))
                {
                    if ((on.Attribute("Platform")?.Value ?? "").Split(',').Any(p => p.Trim() == key))
                        return on.Attribute("Value") != null ? Value(on, "Value") : Convert(CreateObjectOrText(on), type, null, on);
                }
                if (e.Attribute(key) != null || Children(e).Any(c => c.Name.LocalName.EndsWith("." + key, StringComparison.Ordinal)))
                    return Value(e, key);
                return e.Attribute("Default") != null ? Value(e, "Default") : Default(type);
            }
            if (e.Attribute(key) != null || Children(e).Any(c => c.Name.LocalName.EndsWith("." + key, StringComparison.Ordinal)))
                return Value(e, key);
            return e.Attribute("Default") != null ? Value(e, "Default") : Default(type);
        }

        object CreateObjectOrText(XElement e)
        {
            var child = Children(e).FirstOrDefault();
            return child != null ? CreateObject(child) : e.Value;
        }

        static object Default(Type type) => type.IsValueType ? Activator.CreateInstance(type) : null;

        object Instantiate(Type type, XElement e, HashSet<XName> consumed)
        {
            var argsElement = e.Elements().FirstOrDefault(c => IsMember(c.Name, "Arguments"));
            var args = argsElement == null ? null : Children(argsElement).Select(CreateObject).ToArray();
            var factory = e.Attribute(XName.Get("FactoryMethod", XamlTypes.X2009))?.Value;
            if (factory != null)
            {
                args = args ?? new object[0];
                foreach (var m in type.GetMethods(BindingFlags.Public | BindingFlags.Static).Where(m => m.Name == factory && m.GetParameters().Length == args.Length))
                {
                    if (TryArguments(m.GetParameters(), args, e, out var converted))
                        return m.Invoke(null, converted);
                }
                throw Error($"No factory method {factory} on {type.Name} for {args.Length} arguments", e);
            }
            if (args != null)
            {
                foreach (var ctor in type.GetConstructors().Where(c => c.GetParameters().Length == args.Length))
                {
                    if (TryArguments(ctor.GetParameters(), args, e, out var converted))
                        return ctor.Invoke(converted);
                }
                throw Error($"No constructor of {type.Name} takes these {args.Length} x:Arguments", e);
            }
            if (type.IsValueType || type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null) != null)
                return Activator.CreateInstance(type, true);
            // With no parameterless constructor, this picks the public constructor with the most
            // parameters whose names all match unprefixed attributes, ignoring case. Xamarin.Forms
            // takes only constructors whose parameters all carry ParameterAttribute and matches
            // them by that attribute's name.
            foreach (var ctor in type.GetConstructors().OrderByDescending(c => c.GetParameters().Length))
            {
                var ps = ctor.GetParameters();
                var attrs = ps.Select(p => e.Attributes().FirstOrDefault(a => a.Name.NamespaceName == "" && string.Equals(a.Name.LocalName, p.Name, StringComparison.OrdinalIgnoreCase))).ToArray();
                if (attrs.Any(a => a == null))
                    continue;
                var values = ps.Select((p, i) => Convert(IsMarkup(attrs[i].Value) ? EvaluateMarkup(attrs[i].Value, null, e) : attrs[i].Value, p.ParameterType, null, e)).ToArray();
                foreach (var a in attrs)
                    consumed.Add(a.Name);
                return ctor.Invoke(values);
            }
            throw Error($"{type.Name} has no usable constructor", e);
        }

        bool TryArguments(ParameterInfo[] ps, object[] args, XElement e, out object[] converted)
        {
            converted = new object[args.Length];
            for (var i = 0; i < args.Length; i++)
            {
                try
                {
                    converted[i] = Convert(args[i], ps[i].ParameterType, null, e);
                }
                catch (XamlParseException)
                {
                    return false;
                }
            }
            return true;
        }

        internal void Populate(object obj, XElement e, HashSet<XName> consumed)
        {
            foreach (var attr in e.Attributes().OrderBy(a => a.Name.LocalName == "Value" ? 1 : 0).ToList())
            {
                if (attr.IsNamespaceDeclaration || XamlTypes.IsX(attr.Name.NamespaceName) || ignorable.Contains(attr.Name.NamespaceName)
                    || consumed != null && consumed.Contains(attr.Name))
                    continue;
                ApplyAttribute(obj, attr, e);
            }
            var content = new List<XNode>();
            foreach (var node in e.Nodes())
            {
                if (node is XElement c)
                {
                    if (ignorable.Contains(c.Name.NamespaceName) || IsMember(c.Name, "Arguments"))
                        continue;
                    if (IsPropertyElement(c))
                        ApplyPropertyElement(obj, c, e);
                    else
                        content.Add(c);
                }
                else if (node is XText t && !string.IsNullOrWhiteSpace(t.Value))
                    content.Add(t);
            }
            if (content.Count == 0)
                return;
            var cp = ContentProperty(obj.GetType());
            if (cp != null)
                SetFromNodes(obj, FindMember(obj, obj.GetType(), cp, e) ?? throw Error($"Content property {cp} not found on {obj.GetType().Name}", e), content, e);
            else if (obj is IEnumerable)
                AddAll(obj, content, e);
            else
                throw Error($"{obj.GetType().Name} has no content property", content[0]);
        }

        static string ContentProperty(Type type)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var attr = t.GetCustomAttribute<ContentPropertyAttribute>(false);
                if (attr != null)
                    return attr.Name;
            }
            return null;
        }

        void ApplyAttribute(object obj, XAttribute attr, XElement e)
        {
            var name = attr.Name.LocalName;
            var value = attr.Value;
            var ev = name.IndexOf('.') < 0 ? obj.GetType().GetEvent(name) : null;
            if (ev != null)
            {
                ev.AddEventHandler(obj, Handler(ev.EventHandlerType, value.Trim(), attr));
                return;
            }
            var member = ResolveMember(obj, name, attr.Name.NamespaceName, e) ?? throw Error($"No property, bindable property or event {name} on {obj.GetType().Name}", attr);
            var isReference = !IsMarkup(value) && XamlTypes.TypeConverterOf(member.Clr) is ReferenceTypeConverter;
            if (IsMarkup(value) || isReference)
            {
                object result;
                try
                {
                    result = isReference ? Reference(value, e) : EvaluateMarkup(value, member, e);
                }
                catch (PendingReferenceException)
                {
                    pending.Add(() => ApplyAttribute(obj, attr, e));
                    return;
                }
                SetMember(obj, member, result, attr);
            }
            else
                SetMember(obj, member, value.StartsWith("{}", StringComparison.Ordinal) ? value.Substring(2) : value, attr);
        }

        Delegate Handler(Type handlerType, string methodName, XObject at)
        {
            for (var t = root.GetType(); t != null; t = t.BaseType)
            {
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == methodName))
                {
                    var d = m.IsStatic ? Delegate.CreateDelegate(handlerType, m, false) : Delegate.CreateDelegate(handlerType, root, m, false);
                    if (d != null)
                        return d;
                }
            }
            throw Error($"No method {methodName} on {root.GetType().Name} matches the event", at);
        }

        MemberRef ResolveMember(object obj, string name, string attrNs, XElement e)
        {
            var dot = name.IndexOf('.');
            if (dot < 0)
                return FindMember(obj, obj.GetType(), name, e);
            var ownerName = name.Substring(0, dot);
            var ownerNs = attrNs.Length == 0 ? e.GetDefaultNamespace().NamespaceName : attrNs;
            var owner = XamlTypes.Resolve(ownerNs, ownerName) ?? throw Error($"Type {ownerName} not found", e);
            var prop = name.Substring(dot + 1);
            return owner.IsInstanceOfType(obj) ? FindMember(obj, obj.GetType(), prop, e) ?? FindAttached(owner, prop) : FindAttached(owner, prop);
        }

        static MemberRef FindMember(object obj, Type type, string name, XObject at)
        {
            var field = type.GetField(name + "Property", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
            var bp = field?.GetValue(null) as BindableProperty;
            var clr = type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.Name == name && p.GetIndexParameters().Length == 0)
                .OrderBy(p => Depth(type, p.DeclaringType)).FirstOrDefault();
            if (bp == null && clr == null)
                return FindAttached(type, name);
            return new MemberRef { Name = name, Property = bp, Clr = clr, Type = clr?.PropertyType ?? bp.ReturnType };
        }

        static int Depth(Type from, Type declaring)
        {
            var depth = 0;
            for (var t = from; t != null && t != declaring; t = t.BaseType)
                depth++;
            return depth;
        }

        static MemberRef FindAttached(Type owner, string name)
        {
            var field = owner.GetField(name + "Property", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
            if (field?.GetValue(null) is BindableProperty bp)
                return new MemberRef { Name = name, Property = bp, Type = bp.ReturnType, Owner = owner, Attached = true };
            var setter = owner.GetMethods(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(m => m.Name == "Set" + name && m.GetParameters().Length == 2);
            var getter = owner.GetMethods(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(m => m.Name == "Get" + name && m.GetParameters().Length == 1);
            if (setter == null && getter == null)
                return null;
            return new MemberRef { Name = name, Setter = setter, Getter = getter, Type = setter?.GetParameters()[1].ParameterType ?? getter.ReturnType, Owner = owner, Attached = true };
        }

        void ApplyPropertyElement(object obj, XElement pe, XElement parent)
        {
            var member = ResolveMember(obj, pe.Name.LocalName, pe.Name.NamespaceName, pe)
                ?? throw Error($"No property {pe.Name.LocalName} on {obj.GetType().Name}", pe);
            var nodes = pe.Nodes().Where(n => n is XElement c ? !ignorable.Contains(c.Name.NamespaceName) : n is XText t && !string.IsNullOrWhiteSpace(t.Value)).ToList();
            if (nodes.Count > 0)
                SetFromNodes(obj, member, nodes, pe);
        }

        void SetFromNodes(object obj, MemberRef member, List<XNode> nodes, XElement at)
        {
            if (nodes.Count == 1 && nodes[0] is XText text)
            {
                SetMember(obj, member, text.Value.Trim(), at);
                return;
            }
            object current = null;
            try
            {
                current = member.CanRead ? member.Get(obj) : null;
            }
            catch (Exception)
            {
            }
            var collection = current != null && !(current is string) && (current is IEnumerable) && (nodes.Count > 1 || !member.CanWrite(obj)
                || nodes[0] is XElement single && !IsAssignableElement(single, member.Type));
            if (collection)
            {
                AddAll(current, nodes, at);
                return;
            }
            if (nodes.Count > 1)
                throw Error($"Property {member.Name} takes one value", at);
            var value = CreateObject((XElement)nodes[0]);
            SetMember(obj, member, value, nodes[0]);
        }

        static bool IsAssignableElement(XElement e, Type target)
        {
            if (e.Name.LocalName == "OnPlatform" || e.Name.LocalName == "OnIdiom" || XamlTypes.IsX(e.Name.NamespaceName))
                return true;
            var typeArgs = e.Attribute(XName.Get("TypeArguments", XamlTypes.X2009))?.Value;
            Type type;
            try
            {
                type = XamlTypes.Resolve(e.Name.NamespaceName, e.Name.LocalName, XamlTypes.ParseTypeArguments(typeArgs, e));
            }
            catch (XamlParseException)
            {
                return true;
            }
            return type == null || target.IsAssignableFrom(type) || typeof(IMarkupExtension).IsAssignableFrom(type);
        }

        void AddAll(object collection, List<XNode> nodes, XElement at)
        {
            stack.Add(collection);
            try
            {
                foreach (var node in nodes)
                {
                    if (node is XElement c)
                        Add(collection, CreateObject(c), c);
                    else
                        Add(collection, ((XText)node).Value.Trim(), node);
                }
            }
            finally
            {
                stack.RemoveAt(stack.Count - 1);
            }
        }

        void Add(object collection, object value, XObject at)
        {
            var key = (at as XElement)?.Attribute(XName.Get("Key", XamlTypes.X2009))?.Value;
            if (collection is ResourceDictionary rd)
            {
                if (key != null)
                    rd.Add(key, value);
                else if (value is Style style)
                    rd.Add(style);
                else if (value is ResourceDictionary merged)
                    rd.MergedDictionaries.Add(merged);
                else
                    throw Error("Resources need an x:Key", at);
                return;
            }
            if (key != null && collection is IDictionary dictionary)
            {
                dictionary.Add(key, value);
                return;
            }
            var adds = collection.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance).Where(m => m.Name == "Add" && m.GetParameters().Length == 1).ToList();
            var add = adds.FirstOrDefault(m => m.GetParameters()[0].ParameterType.IsInstanceOfType(value)) ?? adds.FirstOrDefault();
            if (add == null)
            {
                if (collection is IList list)
                {
                    list.Add(value);
                    return;
                }
                throw Error($"Cannot add items to {collection.GetType().Name}", at);
            }
            add.Invoke(collection, new[] { Convert(value, add.GetParameters()[0].ParameterType, null, at) });
        }

        void SetMember(object obj, MemberRef member, object value, XObject at)
        {
            try
            {
                if (value is BindingBase binding && member.Property != null && !typeof(BindingBase).IsAssignableFrom(member.Type))
                {
                    ((BindableObject)obj).SetBinding(member.Property, binding);
                    return;
                }
                if (value is BindingBase && member.Property == null && !member.Type.IsInstanceOfType(value))
                    throw Error($"{member.Name} on {obj.GetType().Name} is not a bindable property", at);
                if (value is DynamicResource dynamic && member.Property != null && obj is Element element)
                {
                    element.SetDynamicResource(member.Property, dynamic.Key);
                    return;
                }
                var type = member.Type;
                if (value is string && type == typeof(object) && member.Name == "Value" && obj.GetType().GetProperty("Property")?.GetValue(obj) is BindableProperty target)
                    type = target.ReturnType;
                var converted = Convert(value, type, member, at);
                if (member.Property != null && (!member.Property.IsReadOnly || member.Clr?.CanWrite != true) && obj is BindableObject bindable)
                    bindable.SetValue(member.Property, converted);
                else if (member.Setter != null)
                    member.Setter.Invoke(null, new[] { obj, converted });
                else if (member.Clr != null && member.Clr.CanWrite)
                    member.Clr.SetValue(obj, converted);
                else
                    throw Error($"Property {member.Name} of {obj.GetType().Name} cannot be set", at);
            }
            catch (XamlParseException)
            {
                throw;
            }
            catch (Exception ex)
            {
                if (ex is TargetInvocationException tie && tie.InnerException != null)
                    ex = tie.InnerException;
                throw Error($"Setting {member.Name} on {obj.GetType().Name}: {ex.Message}", at, ex);
            }
        }

        internal object Convert(object value, Type type, MemberRef member, XObject at)
        {
            if (value == null)
                return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value))
                return value;
            if (value is string s)
            {
                var scope = at as XElement ?? at?.Parent;
                try
                {
                    if (type == typeof(Type))
                        return XamlTypes.ResolveQualified(s, scope) ?? throw Error($"Type {s} not found", at);
                    if (type == typeof(BindableProperty))
                        return PropertyByName(s, scope) ?? throw Error($"Bindable property {s} not found", at);
                    var memberConverter = XamlTypes.TypeConverterOf(member?.Clr);
                    if (memberConverter != null)
                        return memberConverter.ConvertFromInvariantString(s);
                    var owner = member?.Attached == true ? member.Owner : stack.LastOrDefault()?.GetType();
                    if (XamlTypes.TryConvert(s, type, owner, out var result))
                        return result;
                }
                catch (XamlParseException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    throw Error($"Cannot convert \"{s}\" to {type.Name}: {ex.Message}", at, ex);
                }
                throw Error($"Cannot convert \"{s}\" to {type.Name}", at);
            }
            if (BindableProperty.TryConvert(value, type, out var converted))
                return converted;
            throw Error($"Cannot convert {value.GetType().Name} to {type.Name}", at);
        }

        BindableProperty PropertyByName(string name, XElement scope)
        {
            var dot = name.IndexOf('.');
            if (dot > 0)
            {
                var owner = XamlTypes.ResolveQualified(name.Substring(0, dot), scope);
                return owner == null ? null : FindAttached(owner, name.Substring(dot + 1))?.Property;
            }
            for (var i = stack.Count - 1; i >= 0; i--)
            {
                var targetType = stack[i] is Style style ? style.TargetType : stack[i] is TriggerBase trigger ? trigger.TargetType : null;
                if (targetType != null)
                    return (targetType.GetField(name + "Property", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)?.GetValue(null)) as BindableProperty;
            }
            return null;
        }

        internal sealed class MemberRef
        {
            public string Name;
            public BindableProperty Property;
            public PropertyInfo Clr;
            public MethodInfo Setter;
            public MethodInfo Getter;
            public Type Type;
            public Type Owner;
            public bool Attached;

            public bool CanRead => Property != null || Clr?.CanRead == true || Getter != null;

            public bool CanWrite(object obj) =>
                Property != null && !Property.IsReadOnly && obj is BindableObject || Setter != null || Clr?.CanWrite == true;

            public object Get(object obj)
            {
                if (Clr != null && Clr.CanRead)
                    return Clr.GetValue(obj);
                if (Property != null && obj is BindableObject b)
                    return b.GetValue(Property);
                return Getter?.Invoke(null, new[] { obj });
            }
        }
    }
}
