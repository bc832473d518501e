// Stand-in for Realm: the base of every stored entity. A woven entity keeps its managed values in the
// store's row (GetValue/SetValue); a plain entity keeps them in its own properties, and the store holds the object.
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Realms.Exceptions;

namespace Realms
{
    public interface IRealmObjectBase
    {
        bool IsManaged { get; }
    }

    public abstract class ManagedAccessor
    {
    }

    public abstract class RealmObject : IRealmObjectBase, INotifyPropertyChanged
    {
        internal RealmStore Store;

        internal Dictionary<string, object> Row;

        internal bool IsDetached;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsManaged => Store != null;

        protected RealmValue GetValue(string propertyName)
        {
            CheckValid();
            lock (Store.Sync)
            {
                return RealmValue.From(Row.TryGetValue(propertyName, out var value) ? value : null);
            }
        }

        protected void SetValue(string propertyName, RealmValue value)
        {
            CheckValid();
            Store.CheckInWrite();
            lock (Store.Sync)
            {
                Row[propertyName] = ObjectSchema.Of(GetType()).ToStored(propertyName, value.AsAny());
            }

            RaisePropertyChanged(propertyName);
        }

        protected void SetValueUnique(string propertyName, RealmValue value)
        {
            CheckValid();
            Store.CheckInWrite();
            lock (Store.Sync)
            {
                var stored = ObjectSchema.Of(GetType()).ToStored(propertyName, value.AsAny());
                if (!Equals(Row[propertyName], stored))
                {
                    throw new RealmException($"Once set, primary key properties may not be modified ({GetType().Name}.{propertyName}).");
                }
            }
        }

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Only removal is checked here, whereas Realm also throws when a managed object is read or
        /// written on a thread other than its realm's.
        /// </summary>
        private void CheckValid()
        {
            if (IsDetached)
            {
                throw new RealmInvalidObjectException($"This {GetType().Name} has been removed from the realm or the realm was deleted.");
            }
        }
    }
}
