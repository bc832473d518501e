// Stand-in for Realm: the contract that woven entity classes implement.
namespace Realms.Weaving
{
    public interface IRealmObjectHelper
    {
        IRealmObjectBase CreateInstance();

        ManagedAccessor CreateAccessor();

        void CopyToRealm(IRealmObjectBase instance, bool update, bool skipDefaults);

        bool TryGetPrimaryKeyValue(IRealmObjectBase instance, out RealmValue value);
    }
}
