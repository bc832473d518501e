// Stand-in for the Xamarin.Forms XAML build task (XamlG): gives each x:Class its typed x:Name fields and InitializeComponent.
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;

namespace Xamarin.Forms.Xaml.Generator
{
    [Generator(LanguageNames.CSharp)]
    public sealed class XamlGenerator : IIncrementalGenerator
    {
        internal const string FormsUri = "http://xamarin.com/schemas/2014/forms";
        internal const string X2009 = "http://schemas.microsoft.com/winfx/2009/xaml";
        internal const string X2006 = "http://schemas.microsoft.com/winfx/2006/xaml";
        const string McUri = "http://schemas.openxmlformats.org/markup-compatibility/2006";

        static readonly DiagnosticDescriptor Unresolved = new DiagnosticDescriptor("XFG001", "XAML type not resolved",
            "{0}: {1}", "XamlG", DiagnosticSeverity.Error, true);

        static readonly Dictionary<string, string> XTypes = new Dictionary<string, string>
        {
            ["Object"] = "System.Object", ["String"] = "System.String", ["Boolean"] = "System.Boolean", ["Char"] = "System.Char",
            ["Byte"] = "System.Byte", ["Int16"] = "System.Int16", ["Int32"] = "System.Int32", ["Int64"] = "System.Int64",
            ["Single"] = "System.Single", ["Double"] = "System.Double", ["Decimal"] = "System.Decimal",
            ["TimeSpan"] = "System.TimeSpan", ["DateTime"] = "System.DateTime", ["Uri"] = "System.Uri",
        };

        public void Initialize(IncrementalGeneratorInitializationContext context)
        {
            var xamls = context.AdditionalTextsProvider
                .Where(t => t.Path.EndsWith(".xaml", StringComparison.OrdinalIgnoreCase))
                .Select((t, ct) => (t.Path, Text: t.GetText(ct)?.ToString()))
                .Collect();
            var props = context.AnalyzerConfigOptionsProvider.Select((o, _) =>
            {
                o.GlobalOptions.TryGetValue("build_property.RootNamespace", out var rootNs);
                o.GlobalOptions.TryGetValue("build_property.ProjectDir", out var dir);
                return (RootNs: rootNs ?? "", Dir: dir ?? "");
            });
            context.RegisterSourceOutput(xamls.Combine(context.CompilationProvider).Combine(props),
                (spc, input) => Execute(spc, input.Left.Left, input.Left.Right, input.Right.RootNs, input.Right.Dir));
        }

        sealed class XamlFile
        {
            public string Path;
            public XDocument Doc;
            public string Class;
        }

        static void Execute(SourceProductionContext spc, ImmutableArray<(string Path, string Text)> files, Compilation comp, string rootNs, string projectDir)
        {
            var parsed = new List<XamlFile>();
            foreach (var (path, text) in files.OrderBy(f => f.Path, StringComparer.Ordinal))
            {
                XDocument doc = null;
                try
                {
                    doc = XDocument.Parse(text ?? "");
                }
                catch (Exception)
                {
                }
                var cls = doc?.Root?.Attribute(XName.Get("Class", X2009))?.Value;
                if (!string.IsNullOrEmpty(cls))
                    parsed.Add(new XamlFile { Path = path, Doc = doc, Class = cls.Trim() });
            }
            var resolver = new TypeResolver(comp);
            foreach (var group in parsed.GroupBy(f => f.Class))
            {
                var type = resolver.ByMetadataName(ClassMetadataName(group.First()));
                if (type == null || type.DeclaringSyntaxReferences.Length == 0)
                    continue;
                var decls = type.DeclaringSyntaxReferences.Select(r => r.GetSyntax(spc.CancellationToken)).OfType<ClassDeclarationSyntax>().ToList();
                if (decls.Count == 0 || decls.Any(d => !d.Modifiers.Any(SyntaxKind.PartialKeyword)))
                    continue;
                var xaml = group.FirstOrDefault(f => decls.Any(d => SamePath(d.SyntaxTree.FilePath, f.Path + ".cs"))) ?? group.First();
                var anchor = decls.FirstOrDefault(d => SamePath(d.SyntaxTree.FilePath, xaml.Path + ".cs")) ?? decls[0];
                var source = Generate(spc, resolver, type, xaml, anchor, comp, ResourceId(rootNs, projectDir, xaml.Path), RelativePath(projectDir, xaml.Path));
                if (source != null)
                    spc.AddSource(type.ToDisplayString(SymbolDisplayFormat.FullyQualifiedFormat).Replace("global::", "").Replace('<', '{').Replace('>', '}') + ".xaml.g.cs", source);
            }
        }

        static string ClassMetadataName(XamlFile f)
        {
            var args = f.Doc.Root.Attribute(XName.Get("TypeArguments", X2009))?.Value;
            return args == null ? f.Class : f.Class + "`" + args.Split(',').Length;
        }

        static bool SamePath(string a, string b)
        {
            return string.Equals(Path.GetFullPath(a), Path.GetFullPath(b), StringComparison.OrdinalIgnoreCase);
        }

        static string RelativePath(string projectDir, string path)
        {
            var full = Path.GetFullPath(path).Replace('\\', '/');
            var dir = projectDir.Replace('\\', '/');
            return dir.Length > 0 && full.StartsWith(dir, StringComparison.OrdinalIgnoreCase) ? full.Substring(dir.Length) : Path.GetFileName(full);
        }

        static string ResourceId(string rootNs, string projectDir, string path)
        {
            var parts = RelativePath(projectDir, path).Split('/');
            var sb = new StringBuilder(rootNs);
            for (var i = 0; i < parts.Length; i++)
            {
                var part = parts[i];
                if (i < parts.Length - 1)
                {
                    var chars = part.Select(c => char.IsLetterOrDigit(c) || c == '_' ? c : '_').ToArray();
                    part = new string(chars);
                    if (part.Length > 0 && char.IsDigit(part[0]))
                        part = "_" + part;
                }
                if (sb.Length > 0)
                    sb.Append('.');
                sb.Append(part);
            }
            return sb.ToString();
        }

        static string Generate(SourceProductionContext spc, TypeResolver resolver, INamedTypeSymbol type, XamlFile xaml, ClassDeclarationSyntax anchor,
            Compilation comp, string resourceId, string relPath)
        {
            var ignorable = new HashSet<string>();
            var ign = xaml.Doc.Root.Attribute(XName.Get("Ignorable", McUri))?.Value;
            if (ign != null)
                foreach (var prefix in ign.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var ins = xaml.Doc.Root.GetNamespaceOfPrefix(prefix);
                    if (ins != null)
                        ignorable.Add(ins.NamespaceName);
                }
            var fields = new List<(string Name, string Type, string Modifier)>();
            var problems = new List<string>();
            var baseType = RootBaseType(resolver, type, xaml, comp);
            var isElement = resolver.DerivesFrom(type, "Xamarin.Forms.Element") || resolver.DerivesFrom(baseType, "Xamarin.Forms.Element");
            CollectNames(xaml.Doc.Root, resolver, type, ignorable, fields, problems, comp, true);
            var loc = anchor.Identifier.GetLocation();
            foreach (var p in problems)
                spc.ReportDiagnostic(Diagnostic.Create(Unresolved, loc, Path.GetFileName(xaml.Path), p));
            var hasInit = type.GetMembers("InitializeComponent").OfType<IMethodSymbol>().Any(m => m.Parameters.Length == 0);
            fields.RemoveAll(f => type.GetMembers(f.Name).Length > 0 || f.Name == type.Name);
            fields = fields.GroupBy(f => f.Name).Select(g => g.First()).ToList();
            var sb = new StringBuilder();
            sb.AppendLine("// <auto-generated/>").AppendLine("#nullable disable").AppendLine("#pragma warning disable");
            var self = type.ToDisplayString(SymbolDisplayFormat.FullyQualifiedFormat);
            sb.AppendLine($"[assembly: global::Xamarin.Forms.Xaml.XamlResourceId(\"{Escape(resourceId)}\", \"{Escape(relPath)}\", typeof({(type.IsGenericType ? type.ConstructUnboundGenericType().ToDisplayString(SymbolDisplayFormat.FullyQualifiedFormat) : self)}))]");
            var ns = type.ContainingNamespace.IsGlobalNamespace ? null : type.ContainingNamespace.ToDisplayString();
            var containers = new List<INamedTypeSymbol>();
            for (var c = type.ContainingType; c != null; c = c.ContainingType)
                containers.Insert(0, c);
            if (ns != null)
                sb.AppendLine($"namespace {ns}").AppendLine("{");
            foreach (var c in containers)
                sb.AppendLine($"partial {(c.TypeKind == TypeKind.Struct ? "struct" : "class")} {TypeDeclName(c)}").AppendLine("{");
            sb.AppendLine($"    partial class {TypeDeclName(type)}{(baseType == null ? "" : " : " + baseType.ToDisplayString(SymbolDisplayFormat.FullyQualifiedFormat))}").AppendLine("    {");
            foreach (var f in fields)
                sb.AppendLine($"        {f.Modifier} {f.Type} {Identifier(f.Name)};");
            if (!hasInit)
            {
                sb.AppendLine("        private void InitializeComponent()").AppendLine("        {");
                sb.AppendLine($"            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof({self}));");
                if (isElement)
                    foreach (var f in fields)
                        sb.AppendLine($"            {Identifier(f.Name)} = global::Xamarin.Forms.NameScopeExtensions.FindByName<{f.Type}>(this, \"{Escape(f.Name)}\");");
                sb.AppendLine("        }");
            }
            sb.AppendLine("    }");
            foreach (var _ in containers)
                sb.AppendLine("}");
            if (ns != null)
                sb.AppendLine("}");
            return sb.ToString();
        }

        static INamedTypeSymbol RootBaseType(TypeResolver resolver, INamedTypeSymbol type, XamlFile xaml, Compilation comp)
        {
            if (type.BaseType == null || type.BaseType.SpecialType != SpecialType.System_Object || type.IsGenericType)
                return null;
            foreach (var r in type.DeclaringSyntaxReferences)
            {
                if (!(r.GetSyntax() is ClassDeclarationSyntax decl) || decl.BaseList == null)
                    continue;
                var model = comp.GetSemanticModel(decl.SyntaxTree);
                if (decl.BaseList.Types.Any(b => model.GetTypeInfo(b.Type).Type?.TypeKind != TypeKind.Interface))
                    return null;
            }
            var root = xaml.Doc.Root;
            var args = root.Attribute(XName.Get("TypeArguments", X2009))?.Value;
            var t = resolver.Resolve(root, root.Name.NamespaceName, root.Name.LocalName, args) as INamedTypeSymbol;
            if (t == null || t.TypeKind != TypeKind.Class || t.IsSealed || t.IsStatic || SymbolEqualityComparer.Default.Equals(t.OriginalDefinition, type)
                || !comp.IsSymbolAccessibleWithin(t, type) || resolver.DerivesFrom(t, type.ToDisplayString()))
                return null;
            if (type.DeclaredAccessibility == Accessibility.Public && t.DeclaredAccessibility != Accessibility.Public)
                return null;
            var sameAssembly = SymbolEqualityComparer.Default.Equals(t.ContainingAssembly, comp.Assembly);
            if (!t.InstanceConstructors.Any(c => c.Parameters.All(p => p.IsOptional || p.IsParams)
                && (c.DeclaredAccessibility == Accessibility.Public || c.DeclaredAccessibility == Accessibility.Protected
                    || c.DeclaredAccessibility == Accessibility.ProtectedOrInternal || (sameAssembly && c.DeclaredAccessibility != Accessibility.Private))))
                return null;
            return t;
        }

        static string TypeDeclName(INamedTypeSymbol t)
        {
            return t.TypeParameters.Length == 0 ? Identifier(t.Name) : Identifier(t.Name) + "<" + string.Join(", ", t.TypeParameters.Select(p => p.Name)) + ">";
        }

        static string Identifier(string name)
        {
            return SyntaxFacts.GetKeywordKind(name) != SyntaxKind.None ? "@" + name : name;
        }

        static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }

        static void CollectNames(XElement e, TypeResolver resolver, INamedTypeSymbol root, HashSet<string> ignorable,
            List<(string, string, string)> fields, List<string> problems, Compilation comp, bool isRoot)
        {
            var ns = e.Name.NamespaceName;
            if (ignorable.Contains(ns))
                return;
            var local = e.Name.LocalName;
            var isProperty = local.IndexOf('.') >= 0;
            if (!isProperty && (local == "DataTemplate" || local == "ControlTemplate") && (ns == FormsUri))
                return;
            var name = e.Attribute(XName.Get("Name", X2009))?.Value;
            if (!isProperty && !string.IsNullOrEmpty(name) && SyntaxFacts.IsValidIdentifier(name))
            {
                ITypeSymbol t = isRoot ? root : resolver.Resolve(e, ns, local, e.Attribute(XName.Get("TypeArguments", X2009))?.Value);
                if (t == null)
                    problems.Add($"type {(e.GetPrefixOfNamespace(e.Name.Namespace) is string p && p.Length > 0 ? p + ":" : "")}{local} of x:Name '{name}' not found");
                else if (!comp.IsSymbolAccessibleWithin(t, comp.Assembly))
                    problems.Add($"type {t.ToDisplayString()} of x:Name '{name}' is not accessible");
                else
                {
                    var mod = e.Attribute(XName.Get("FieldModifier", X2009))?.Value?.Trim().ToLowerInvariant();
                    mod = mod == "public" || mod == "internal" || mod == "protected" || mod == "private" ? mod
                        : mod == "notpublic" ? "internal" : mod == "protectedinternal" ? "protected internal" : "private";
                    fields.Add((name, t.ToDisplayString(SymbolDisplayFormat.FullyQualifiedFormat), mod));
                }
            }
            foreach (var c in e.Elements())
                CollectNames(c, resolver, root, ignorable, fields, problems, comp, false);
        }

        sealed class TypeResolver
        {
            readonly Compilation comp;
            readonly Dictionary<string, List<string>> xmlns = new Dictionary<string, List<string>>();

            public TypeResolver(Compilation comp)
            {
                this.comp = comp;
                foreach (var asm in new[] { comp.Assembly }.Concat(comp.SourceModule.ReferencedAssemblySymbols))
                    foreach (var a in asm.GetAttributes())
                        if (a.AttributeClass?.ToDisplayString() == "Xamarin.Forms.XmlnsDefinitionAttribute" && a.ConstructorArguments.Length >= 2
                            && a.ConstructorArguments[0].Value is string url && a.ConstructorArguments[1].Value is string clr)
                        {
                            if (!xmlns.TryGetValue(url, out var list))
                                xmlns[url] = list = new List<string>();
                            if (!list.Contains(clr))
                                list.Add(clr);
                        }
            }

            public INamedTypeSymbol ByMetadataName(string name)
            {
                var t = comp.GetTypeByMetadataName(name);
                if (t != null)
                    return t;
                foreach (var asm in new[] { comp.Assembly }.Concat(comp.SourceModule.ReferencedAssemblySymbols))
                {
                    t = asm.GetTypeByMetadataName(name);
                    if (t != null && comp.IsSymbolAccessibleWithin(t, comp.Assembly))
                        return t;
                }
                return null;
            }

            public bool DerivesFrom(ITypeSymbol t, string baseName)
            {
                for (; t != null; t = t.BaseType)
                    if (t.ToDisplayString() == baseName)
                        return true;
                return false;
            }

            IEnumerable<string> Namespaces(string uri)
            {
                if (uri.StartsWith("clr-namespace:", StringComparison.Ordinal))
                {
                    var s = uri.Substring("clr-namespace:".Length);
                    var semi = s.IndexOf(';');
                    yield return (semi >= 0 ? s.Substring(0, semi) : s).Trim();
                    yield break;
                }
                if (uri.StartsWith("using:", StringComparison.Ordinal))
                {
                    yield return uri.Substring("using:".Length).Trim();
                    yield break;
                }
                if (uri == FormsUri)
                    yield return "Xamarin.Forms";
                if (xmlns.TryGetValue(uri, out var list))
                    foreach (var n in list)
                        yield return n;
            }

            public ITypeSymbol Resolve(XElement scope, string uri, string name, string typeArgs)
            {
                ITypeSymbol[] args = null;
                if (!string.IsNullOrWhiteSpace(typeArgs))
                {
                    args = typeArgs.Split(',').Select(a => ResolveQualified(scope, a.Trim())).ToArray();
                    if (args.Any(a => a == null))
                        return null;
                }
                if ((uri == X2009 || uri == X2006) && args == null)
                    return XTypes.TryGetValue(name, out var x) ? ByMetadataName(x) : null;
                foreach (var n in Namespaces(uri))
                {
                    var t = ByMetadataName(n + "." + name + (args == null ? "" : "`" + args.Length));
                    if (t != null)
                        return args == null ? (ITypeSymbol)t : t.Construct(args);
                }
                return null;
            }

            ITypeSymbol ResolveQualified(XElement scope, string qname)
            {
                var colon = qname.IndexOf(':');
                var prefix = colon < 0 ? "" : qname.Substring(0, colon);
                var ns = prefix.Length == 0 ? scope.GetDefaultNamespace() : scope.GetNamespaceOfPrefix(prefix);
                return ns == null ? null : Resolve(scope, ns.NamespaceName, qname.Substring(colon + 1), null);
            }
        }
    }
}
