/*
 * The direction of a sort; Ascending is the first member, so it is the default value.
 */
namespace Shared.Data
{
    public enum SortOrder
    {
        Ascending,
        Descending
    }
}
