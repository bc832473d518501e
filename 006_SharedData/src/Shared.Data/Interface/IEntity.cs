/*
 * An empty marker interface; it declares no members to implement.
 */
namespace Shared.Data.Interface
{
    public interface IEntity
    {
    }
}
