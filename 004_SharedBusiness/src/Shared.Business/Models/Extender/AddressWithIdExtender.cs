/*
 * Exposes Connect's AddressInfoExtender.IsAvailable as an extension method on AddressWithId.
 */
using Shared.Connect.Http;

namespace Shared.Business.Models.Extender
{
    public static class AddressWithIdExtender
    {
        public static bool IsAvailable(this AddressWithId address) => global::Shared.Connect.Model.AddressInfoExtender.IsAvailable(address);
    }
}
