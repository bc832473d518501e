// Stand-in for Xamarin.Forms: attributes and the type-converter base that XAML and bindings use.
using System;
using System.Globalization;

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class XmlnsDefinitionAttribute : Attribute
    {
        public XmlnsDefinitionAttribute(string xmlNamespace, string clrNamespace)
        {
            XmlNamespace = xmlNamespace ?? throw new ArgumentNullException(nameof(xmlNamespace));
            ClrNamespace = clrNamespace ?? throw new ArgumentNullException(nameof(clrNamespace));
        }

        public string XmlNamespace { get; }
        public string ClrNamespace { get; }
        public string AssemblyName { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ContentPropertyAttribute : Attribute
    {
        public ContentPropertyAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Property | AttributeTargets.Enum | AttributeTargets.Interface)]
    public sealed class TypeConverterAttribute : Attribute
    {
        public TypeConverterAttribute(Type type)
        {
            ConverterTypeName = type.AssemblyQualifiedName;
        }

        public TypeConverterAttribute(string typeName)
        {
            ConverterTypeName = typeName;
        }

        public string ConverterTypeName { get; }
    }

    public abstract class TypeConverter
    {
        public virtual bool CanConvertFrom(Type sourceType) => sourceType == typeof(string);

        /// <summary>
        /// Throws in this stub; in Xamarin.Forms the base method falls back to ConvertFrom, which
        /// gives null.
        /// </summary>
        public virtual object ConvertFromInvariantString(string value) => throw new NotImplementedException();
    }

    // The XAML loader reads a value of a property so marked as the name of a view of the page (x:Reference).
    public sealed class ReferenceTypeConverter : TypeConverter
    {
    }

    public abstract class Effect
    {
    }

    public class RoutingEffect : Effect
    {
        /// <summary>
        /// The effect id is ignored in this stub; Xamarin.Forms resolves it to a registered
        /// platform effect.
        /// </summary>
        protected RoutingEffect(string effectId)
        {
        }
    }
}
