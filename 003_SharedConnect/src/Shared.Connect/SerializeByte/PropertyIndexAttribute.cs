using System;

namespace Shared.Connect.SerializeByte
{
    /// <summary>
    /// Position of a property in the binary form of its class; TypeCode sets the width of a length prefix
    /// (Byte, Int32, else Int16) for strings, byte arrays and lists.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyIndexAttribute : Attribute
    {
        public int Index { get; set; }

        public TypeCode TypeCode { get; set; } = TypeCode.Int16;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class ShTypeCodeOfAttribute : Attribute
    {
        public Type Type { get; }

        public ShTypeCodeOfAttribute(Type type)
        {
            Type = type;
        }
    }
}
