/*
 * Packs a LatLng into eight bytes: latitude as a float at offset 0 and longitude at offset 4,
 * narrowing both coordinates to single precision. Deserialize reads the same fixed eight bytes
 * back.
 */
using System;
using Shared.Core.Binary;
using Shared.Core.Model;

namespace Shared.Connect.SerializeByte.MsgSerialize
{
    public class TypeLatLngSerializeProvider : TypeNormalSerializeProvider2
    {
        private const Int16 Length = 8;
        private static readonly Type TypeObject = typeof(LatLng);

        protected override Int16 LengthInDeserialize => Length;

        public override Type Type => TypeObject;

        public override byte[] Serialize(object value, Type typeDetermine, PropertyIndexAttribute pia)
        {
            // A null value is written as 0,0 instead of failing.
            var v = (LatLng)(value ?? new LatLng(0, 0));
            var bytes = new byte[Length];
            BinaryHelper.PutFloat(bytes, (float)v.Latitude, 0);
            BinaryHelper.PutFloat(bytes, (float)v.Longitude, 4);

            return bytes;
        }

        protected override object DoConvert(byte[] bytes)
        {
            return new LatLng(BinaryHelper.GetFloat(bytes, 0), BinaryHelper.GetFloat(bytes, 4));
        }
    }
}
