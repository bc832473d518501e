/*
 * Null-safe check that an address has both non-blank text and nonzero coordinates.
 */
namespace Shared.Connect.Model
{
	public static class AddressInfoExtender
	{
		public static bool IsAvailable(this AddressInfo address)
		{
			return address != null && address.IsAvailableAddress() && address.IsAvailableLocation();
		}
	}
}
