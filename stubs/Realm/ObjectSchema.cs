// Stand-in for Realm: what the store knows about one entity class (stored properties, primary key, woven helper).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;
using Realms.Weaving;

namespace Realms
{
    internal sealed class ObjectSchema
    {
        private static readonly ConcurrentDictionary<Type, ObjectSchema> _cache = new ConcurrentDictionary<Type, ObjectSchema>();

        private readonly Dictionary<string, PropertyInfo> _byName;

        private ObjectSchema(Type type)
        {
            Type = type;
            Name = type.Name;
            // Every public read-write, non-indexed property declared below RealmObject is stored;
            // Realm also leaves out properties marked [Ignored], which is not checked here.
            Properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0
                    && p.DeclaringType != typeof(RealmObject) && typeof(RealmObject).IsAssignableFrom(p.DeclaringType))
                .ToArray();
            _byName = Properties.ToDictionary(p => p.Name);
            // With more than one [PrimaryKey] property, one of them is taken here, whereas Realm
            // rejects such a class.
            PrimaryKey = Properties.FirstOrDefault(p => p.GetCustomAttribute<PrimaryKeyAttribute>() != null);
            var woven = type.GetCustomAttribute<WovenAttribute>();
            if (woven != null)
            {
                Helper = (IRealmObjectHelper)Activator.CreateInstance(woven.HelperType, true);
            }
        }

        public Type Type { get; }

        public string Name { get; }

        public PropertyInfo[] Properties { get; }

        public PropertyInfo PrimaryKey { get; }

        public IRealmObjectHelper Helper { get; }

        public static ObjectSchema Of(Type type) => _cache.GetOrAdd(type, t => new ObjectSchema(t));

        public static object NormalizeKey(object key)
        {
            switch (key)
            {
                case int i:
                    return (long)i;
                case short s:
                    return (long)s;
                default:
                    return key;
            }
        }

        public object KeyOf(RealmObject obj) => PrimaryKey == null ? null : NormalizeKey(PrimaryKey.GetValue(obj));

        public object KeyOfNew(RealmObject obj)
        {
            if (Helper != null)
            {
                return Helper.TryGetPrimaryKeyValue(obj, out var value) ? NormalizeKey(value.AsAny()) : null;
            }

            return KeyOf(obj);
        }

        public object ToStored(string propertyName, object value)
        {
            var type = _byName[propertyName].PropertyType;
            if (value == null)
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }

            var target = Nullable.GetUnderlyingType(type) ?? type;
            return target.IsInstanceOfType(value) ? value : Convert.ChangeType(value, target);
        }

        public Dictionary<string, object> NewRow()
        {
            return Properties.ToDictionary(p => p.Name, p => ToStored(p.Name, null));
        }

        public JObject ToJson(RealmObject obj)
        {
            var json = new JObject();
            foreach (var property in Properties)
            {
                var value = property.GetValue(obj);
                json[property.Name] = value == null ? JValue.CreateNull() : JToken.FromObject(value);
            }

            return json;
        }

        public object KeyOf(JObject json)
        {
            return PrimaryKey != null && json.TryGetValue(PrimaryKey.Name, out var token)
                ? NormalizeKey(token.ToObject(PrimaryKey.PropertyType))
                : null;
        }

        public RealmObject Materialize(JObject json, RealmStore store)
        {
            var obj = (RealmObject)(Helper != null ? Helper.CreateInstance() : Activator.CreateInstance(Type));
            if (Helper != null)
            {
                obj.Row = NewRow();
            }

            obj.Store = store;
            Apply(obj, json);
            return obj;
        }

        public void Apply(RealmObject managed, JObject json)
        {
            foreach (var property in Properties)
            {
                var value = json.TryGetValue(property.Name, out var token) && token.Type != JTokenType.Null
                    ? token.ToObject(property.PropertyType)
                    : ToStored(property.Name, null);
                if (Helper != null)
                {
                    managed.Row[property.Name] = value;
                }
                else
                {
                    property.SetValue(managed, value);
                }
            }
        }

        public void CopyValues(RealmObject from, RealmObject to)
        {
            foreach (var property in Properties)
            {
                property.SetValue(to, property.GetValue(from));
            }
        }
    }
}
