/*
 * Contract for copying state into the implementer from a TSource value.
 */
namespace Shared.Data.Interface
{
    public interface IRealmMap<TSource>
    {
        void ConvertFrom(TSource source);
    }
}
