/*
 * Describes the version-3 registration call, binding RegisterV3Request and RegisterV3Response to
 * HttpJsonAction. The request derives from CrudRequest and is itself the base of
 * RegisterV5Request, so any field added here also appears in V5 payloads. JsonProperty attributes
 * map the properties to their JSON keys.
 */
using Shared.Connect.ApiCore;
using Newtonsoft.Json;
using Shared.Connect.Constant;
using Shared.Connect.Controller.BaseRequest;
using Shared.Connect.Controller.Account.Model;

namespace Shared.Connect.Controller.Account
{
    public class RegisterV3Controller : HttpJsonAction<RegisterV3Request, RegisterV3Response>
	{
	}

	public class RegisterV3Request : CrudRequest
	{
		/// <summary>
		/// Language is a short, so deserialization accepts values from -32768 to 32767. A larger
		/// JSON number fails to parse into it.
		/// </summary>
		[JsonProperty("Language")]
		public short Language { get; set; }

		[JsonProperty("Phone")]
		public string Phone { get; set; }

		[JsonProperty("Email")]
		public string Email { get; set; }

		[JsonProperty("Name")]
		public string Name { get; set; }

		[JsonProperty("Reference")]
		public string Reference { get; set; }

		[JsonProperty("Uuid")]
		public string Uuid { get; set; }

		[JsonProperty("CountryCode")]
		public string CountryCode { get; set; }

		[JsonProperty("IMEI")]
		public string Imei { get; set; }

		[JsonProperty("Model")]
		public string Model { get; set; }

		[JsonProperty("Manufacture")]
		public string Manufacture { get; set; }

		[JsonProperty("VersionRelease")]
		public string VersionRelease { get; set; }

		[JsonProperty("NetworkOperatorName")]
		public string NetworkOperatorName { get; set; }

		[JsonProperty("Device")]
		public string Device { get; set; }

		[JsonProperty("Gender")]
		public GenderType Gender { get; set; }

		[JsonProperty("DateOfBirth")]
		public double DateOfBirth { get; set; }

		[JsonProperty("Address")]
		public string Address { get; set; }
	}

	public class RegisterV3Response
	{
		/// <summary>
		/// Code here is a raw byte, not the RegisterCode enum used by the V5 and V6 responses, so
		/// it only holds values from 0 to 255.
		/// </summary>
		[JsonProperty("Code")]
		public byte Code { get; set; }

		[JsonProperty("Message")]
		public string Message { get; set; }

		[JsonProperty("Time")]
		public long Time { get; set; }

		[JsonProperty("Reference")]
		public string Reference { get; set; }
	}
}
