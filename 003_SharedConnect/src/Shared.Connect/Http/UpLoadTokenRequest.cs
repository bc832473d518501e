/*
 * Body for UpdateDeviceTokenController: a byte OS type, a phone number and a device token key at
 * indexes 0 to 2.
 */
using Shared.Connect.SerializeByte;
namespace Shared.Connect.Http
{
	public class UpLoadTokenRequest
	{
		[PropertyIndex(Index = 0)]
		public byte OsType { get; set; }

		[PropertyIndex(Index = 1)]
		public string PhoneNumber { get; set; }

		[PropertyIndex(Index = 2)]
		public string TokenKey { get; set; }
	}
}
