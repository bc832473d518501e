/*
 * Stores one key and value pair as text with a declared DataType, and reads it back through typed
 * getters. Each getter first checks that the declared type matches its own and throws
 * ArgumentException if not. It then parses the stored text, and a parse failure is also turned
 * into ArgumentException.
 */
using System;
using System.Globalization;
using Shared.Business.Storage.Constant;
using Shared.Business.Storage.Entity;
using Shared.Connect.Constant;
using Shared.Data.Interface;
using SQLite;

namespace Shared.Business.Storage.Bo
{
    public class Setting : SettingEntity
    {
        public Setting(string key, object value, DataType dataType)
        {
            // The key and the value's ToString form are both trimmed, so 5 is stored as "5" and "
            // true " as "true"; a null key or value stays null.
            Key = key?.Trim();
            Value = value?.ToString()?.Trim();
            ValueType = dataType;
        }

        public int GetInt()
        {
            if (ValueType != DataType.Int)
            {
                throw new ArgumentException(
                    $"Loại dữ liệu không phải là INT: dataType = {ValueType} ; Key: {Key}");
            }

            try
            {
                // int.Parse uses the current culture; null or non-integer text such as "1.5" ends
                // in the ArgumentException below.
                return int.Parse(Value);
            }
            catch (Exception)
            {
                throw new ArgumentException("Loại dữ liệu không phải là Int: value = " + Value);
            }
        }

        public bool GetBoolean()
        {
            if (ValueType != DataType.Bool)
            {
                throw new ArgumentException(
                    $"Loại dữ liệu không phải là BOOLEAN: dataType = {ValueType} ; Key: {Key}");
            }

            // Any text other than "true" in any letter case, including null, reads as false
            // instead of throwing.
            return "true".Equals(Value, StringComparison.CurrentCultureIgnoreCase);
        }

        public float GetFloat()
        {
            if (ValueType != DataType.Float)
            {
                throw new ArgumentException(
                    $"Loại dữ liệu không phải là FLOAT: dataType = {ValueType} ; Key: {Key}");
            }

            try
            {
                // The invariant culture is used, so "1.5" reads as 1.5 whatever the device locale
                // is.
                return float.Parse(Value, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                throw new ArgumentException("Loại dữ liệu không phải là FLOAT: value = " + Value);
            }
        }


        public string GetString()
        {
            if (ValueType != DataType.String)
            {
                throw new ArgumentException(
                    $"Loại dữ liệu không phải là STRING: dataType = {ValueType} ; Key: {Key}");
            }

            // Returns the trimmed stored text, which may be null.
            return Value;
        }
    }
}
