/*
 * Codes for thirteen .NET types, each tagged with a ShTypeCodeOf attribute that gives its type,
 * plus UnKnown, which has no tag.
 */
using System;

namespace Shared.Connect.SerializeByte
{
    [Flags]
    public enum ShTypeCode
    {
        /// <summary>
        /// The values are implicit, from 0 for Int32 up to 13 for UnKnown, so inserting or
        /// reordering members renumbers every member after that point.
        /// </summary>
        [ShTypeCodeOf(typeof(int))] Int32,
        [ShTypeCodeOf(typeof(long))] Int64,
        [ShTypeCodeOf(typeof(string))] String,
        [ShTypeCodeOf(typeof(decimal))] Decimal,
        [ShTypeCodeOf(typeof(bool))] Boolean,
        [ShTypeCodeOf(typeof(DateTime))] DateTime,
        [ShTypeCodeOf(typeof(TimeSpan))] TimeSpan,
        [ShTypeCodeOf(typeof(byte))] Byte,
        [ShTypeCodeOf(typeof(double))] Double,
        [ShTypeCodeOf(typeof(Guid))] Guid,
        [ShTypeCodeOf(typeof(short))] Int16,
        [ShTypeCodeOf(typeof(float))] Single,
        [ShTypeCodeOf(typeof(DBNull))] DBNull,
        UnKnown
    }
}
