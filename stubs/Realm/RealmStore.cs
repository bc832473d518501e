// Stand-in for Realm: the objects of one realm file, shared by every open Realm instance on that path.
// The file holds JSON; it is read when the first instance opens and written on each committed write.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Realms.Exceptions;

namespace Realms
{
    /// <summary>
    /// Objects are kept in memory and saved as JSON text in a single file, not in Realm's own
    /// binary format, so a file written here cannot be opened by Realm itself, nor the reverse.
    /// </summary>
    internal sealed class RealmStore
    {
        private static readonly Dictionary<string, RealmStore> _open = new Dictionary<string, RealmStore>();

        private readonly Dictionary<string, Table> _tables = new Dictionary<string, Table>();
        private readonly SemaphoreSlim _writeLock = new SemaphoreSlim(1, 1);
        private readonly string _path;
        private int _openCount;
        private JObject _committed;
        private int _writerThread;
        private ulong _schemaVersion;

        public readonly object Sync = new object();

        private RealmStore(string path, ulong schemaVersion)
        {
            _path = path;
            _schemaVersion = schemaVersion;
            _committed = File.Exists(path) ? Read(path) : new JObject();
            Restore(_committed);
        }

        private Realm _writer;

        public static RealmStore Open(RealmConfiguration config)
        {
            lock (_open)
            {
                // The SchemaVersion of whichever configuration opens a path first is kept and
                // later written out, but it is never compared with the version stored in the file,
                // whereas Realm requires a migration when the schema changes and throws when
                // opened with a lower version than the file's.
                var path = Path.GetFullPath(config.DatabasePath);
                if (!_open.TryGetValue(path, out var store))
                {
                    store = new RealmStore(path, config.SchemaVersion);
                    _open[path] = store;
                }

                store._openCount++;
                return store;
            }
        }

        public void Close()
        {
            lock (_open)
            {
                if (--_openCount == 0)
                {
                    _open.Remove(_path);
                }
            }
        }

        public static void Delete(RealmConfiguration config)
        {
            lock (_open)
            {
                var path = Path.GetFullPath(config.DatabasePath);
                if (_open.ContainsKey(path))
                {
                    throw new RealmInUseException($"Unable to delete Realm because it is still open: {path}");
                }

                if (File.Exists(path))
                {
                    File.Delete(path);
                }
            }
        }

        public Transaction BeginWrite(Realm realm)
        {
            if (_writer != null && _writerThread == Environment.CurrentManagedThreadId)
            {
                throw new RealmInvalidTransactionException("The Realm is already in a write transaction.");
            }

            _writeLock.Wait();
            _writer = realm;
            _writerThread = Environment.CurrentManagedThreadId;
            return new Transaction(this);
        }

        public void Commit()
        {
            try
            {
                lock (Sync)
                {
                    var objects = new JObject();
                    foreach (var table in _tables.Values)
                    {
                        objects[table.Name] = table.Schema == null
                            ? table.Raw
                            : new JArray(table.Objects.Select(table.Schema.ToJson));
                    }

                    var committed = new JObject { ["SchemaVersion"] = _schemaVersion, ["Objects"] = objects };
                    Directory.CreateDirectory(Path.GetDirectoryName(_path));
                    var temp = _path + ".tmp";
                    File.WriteAllText(temp, committed.ToString(Formatting.None));
                    File.Move(temp, _path, true);
                    _committed = committed;
                }
            }
            finally
            {
                EndWrite();
            }
        }

        public void Rollback()
        {
            try
            {
                Restore(_committed);
            }
            finally
            {
                EndWrite();
            }
        }

        public void CheckInWrite()
        {
            if (_writer == null || _writerThread != Environment.CurrentManagedThreadId)
            {
                throw new RealmInvalidTransactionException("Cannot modify managed objects outside of a write transaction.");
            }
        }

        public List<T> Snapshot<T>() where T : RealmObject
        {
            lock (Sync)
            {
                return TableFor(typeof(T)).Objects.OfType<T>().ToList();
            }
        }

        public T Find<T>(object key) where T : RealmObject
        {
            var schema = ObjectSchema.Of(typeof(T));
            if (schema.PrimaryKey == null)
            {
                // Realm throws RealmClassLacksPrimaryKeyException here; this stub throws the
                // general RealmException.
                throw new RealmException($"{schema.Name} does not have a primary key.");
            }

            key = ObjectSchema.NormalizeKey(key);
            lock (Sync)
            {
                return (T)TableFor(typeof(T)).Objects.FirstOrDefault(o => Equals(schema.KeyOf(o), key));
            }
        }

        public T Add<T>(T obj, bool update) where T : RealmObject
        {
            CheckInWrite();
            if (obj.IsManaged)
            {
                if (obj.Store == this && !obj.IsDetached)
                {
                    return obj;
                }

                // Realm throws RealmObjectManagedByAnotherRealmException for an object that
                // another realm manages; this stub throws the general RealmException both for that
                // case and for a removed object.
                throw new RealmException("Cannot add an object that is managed by another realm or has been removed.");
            }

            var schema = ObjectSchema.Of(obj.GetType());
            var defaultTypes = Schema.RealmSchema.DefaultTypes;
            if (defaultTypes.Count > 0 && !defaultTypes.Contains(schema.Type))
            {
                throw new RealmException($"Object type '{schema.Name}' is not part of the schema for this Realm.");
            }

            lock (Sync)
            {
                var table = TableFor(obj.GetType());
                var key = schema.KeyOfNew(obj);
                var index = key == null ? -1 : table.Objects.FindIndex(o => Equals(schema.KeyOf(o), key));
                var existing = index < 0 ? null : table.Objects[index];
                if (existing != null && !update)
                {
                    throw new RealmDuplicatePrimaryKeyValueException(
                        $"Attempting to create an object of type '{schema.Name}' with an existing primary key value '{key}'.");
                }

                if (schema.Helper != null)
                {
                    obj.Row = existing?.Row ?? schema.NewRow();
                    if (existing == null && schema.PrimaryKey != null)
                    {
                        obj.Row[schema.PrimaryKey.Name] = schema.PrimaryKey.GetValue(obj);
                    }

                    obj.Store = this;
                    schema.Helper.CopyToRealm(obj, update, existing == null);
                }
                else
                {
                    if (existing != null)
                    {
                        schema.CopyValues(obj, existing);
                    }

                    obj.Store = this;
                }

                if (existing != null)
                {
                    table.Objects[index] = obj;
                }
                else
                {
                    table.Objects.Add(obj);
                }
            }

            return obj;
        }

        public void Remove(RealmObject obj)
        {
            CheckInWrite();
            if (!obj.IsManaged || obj.Store != this)
            {
                throw new RealmException("Cannot remove an object that is not managed by this realm.");
            }

            lock (Sync)
            {
                var schema = ObjectSchema.Of(obj.GetType());
                var table = TableFor(obj.GetType());
                var index = table.Objects.IndexOf(obj);
                if (index < 0 && !obj.IsDetached && schema.PrimaryKey != null)
                {
                    var key = schema.KeyOf(obj);
                    index = table.Objects.FindIndex(o => Equals(schema.KeyOf(o), key));
                }

                if (index >= 0)
                {
                    table.Objects[index].IsDetached = true;
                    table.Objects.RemoveAt(index);
                }

                obj.IsDetached = true;
            }
        }

        public void RemoveAll(Type type)
        {
            CheckInWrite();
            lock (Sync)
            {
                var table = type == null ? null : TableFor(type);
                foreach (var each in _tables.Values.Where(t => table == null || t == table))
                {
                    each.Objects.ForEach(o => o.IsDetached = true);
                    each.Objects.Clear();
                    each.Raw = new JArray();
                }
            }
        }

        private Table TableFor(Type type)
        {
            var schema = ObjectSchema.Of(type);
            if (!_tables.TryGetValue(schema.Name, out var table))
            {
                table = new Table { Name = schema.Name, Raw = new JArray() };
                _tables[schema.Name] = table;
            }

            if (table.Schema == null)
            {
                table.Schema = schema;
                table.Objects.AddRange(table.Raw.OfType<JObject>().Select(json => schema.Materialize(json, this)));
                table.Raw = null;
            }

            return table;
        }

        private void Restore(JObject committed)
        {
            lock (Sync)
            {
                var previous = _tables.Values.ToList();
                _tables.Clear();
                if (committed["Objects"] is JObject objects)
                {
                    foreach (var pair in objects)
                    {
                        _tables[pair.Key] = new Table { Name = pair.Key, Raw = (JArray)pair.Value.DeepClone() };
                    }
                }

                foreach (var old in previous.Where(t => t.Schema != null))
                {
                    if (!_tables.TryGetValue(old.Name, out var table))
                    {
                        table = new Table { Name = old.Name, Raw = new JArray() };
                        _tables[old.Name] = table;
                    }

                    var schema = old.Schema;
                    // Only objects with a primary key keep their instance across a rollback; every
                    // object of a table without one is rebuilt from the JSON and its old instance
                    // is detached, whereas in Realm an object that existed before the transaction
                    // stays valid after the transaction is rolled back.
                    var reusable = new Dictionary<object, RealmObject>();
                    foreach (var obj in old.Objects)
                    {
                        var key = schema.KeyOf(obj);
                        if (key != null)
                        {
                            reusable[key] = obj;
                        }
                    }

                    var kept = new HashSet<RealmObject>();
                    table.Schema = schema;
                    foreach (var json in table.Raw.OfType<JObject>())
                    {
                        var key = schema.KeyOf(json);
                        if (key != null && reusable.TryGetValue(key, out var obj))
                        {
                            schema.Apply(obj, json);
                            kept.Add(obj);
                        }
                        else
                        {
                            obj = schema.Materialize(json, this);
                        }

                        table.Objects.Add(obj);
                    }

                    table.Raw = null;
                    old.Objects.Where(o => !kept.Contains(o)).ToList().ForEach(o => o.IsDetached = true);
                }
            }
        }

        private void EndWrite()
        {
            _writer = null;
            _writerThread = 0;
            _writeLock.Release();
        }

        private static JObject Read(string path)
        {
            using (var reader = new JsonTextReader(new StreamReader(path)) { DateParseHandling = DateParseHandling.None })
            {
                return JObject.Load(reader);
            }
        }

        private sealed class Table
        {
            public string Name;
            public ObjectSchema Schema;
            public JArray Raw;
            public readonly List<RealmObject> Objects = new List<RealmObject>();
        }
    }
}
