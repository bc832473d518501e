/*
 * Gives access to one Realm instance through a read-only property.
 */
using Realms;

namespace Shared.Data.Interface
{
    public interface IRealmConnection
    {
        Realm Connection { get; }
    }
}
