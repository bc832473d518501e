/*
 * Declares an empty interface with no members to implement.
 */
namespace Shared.Business.Config
{
    public interface IConstant
    {
    }
}
