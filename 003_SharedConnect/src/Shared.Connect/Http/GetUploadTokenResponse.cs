/*
 * Reply type for UpdateDeviceTokenController, carrying one Status flag at index 0.
 */
using Shared.Connect.SerializeByte;
namespace Shared.Connect.Http
{
	public class UpLoadTokenReponse
	{
		[PropertyIndex(Index = 0)]
		public bool Status { get; set; }
	}
}
