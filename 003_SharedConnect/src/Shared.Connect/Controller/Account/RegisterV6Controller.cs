/*
 * Defines the version-6 registration contract for BaseController. RegisterV6Request derives
 * directly from CrudRequest and redeclares the V3 fields rather than inheriting RegisterV3Request,
 * so it has no Language key and changes to RegisterV3Request do not reach it. RegisterV6Response
 * repeats the RegisterV5Response fields in a separate class, so a field added to one does not
 * appear in the other.
 */
using Shared.Connect.ApiCore;
using Newtonsoft.Json;
using Shared.Connect.Constant;
using System.Collections.Generic;
using Shared.Connect.Controller.Account.Model;
using Shared.Connect.Controller.BaseRequest;

namespace Shared.Connect.Controller.Account
{
	public class RegisterV6Controller : BaseController<RegisterV6Request, RegisterV6Response>
	{
	}

	public class RegisterV6Request : CrudRequest
	{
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

		/// <summary>
		/// The same flag that RegisterV5Request adds. As a bool, it defaults to false when the key
		/// is omitted.
		/// </summary>
		[JsonProperty("DontRegisterAccountExist")]
		public bool DontRegisterAccountExist { get; set; }
	}

	public class RegisterV6Response
	{
		[JsonProperty("Code")]
		public RegisterCode Code { get; set; }

		[JsonProperty("Message")]
		public string Message { get; set; }

		[JsonProperty("Time")]
		public long Time { get; set; }

		[JsonProperty("RefId")]
		public string RefId { get; set; }

		[JsonProperty("CodeActive")]
		public string CodeActive { get; set; }

		/// <summary>
		/// FavoriteCompanies and BlockCompanies deserialize to List&lt;int&gt;. A missing key
		/// leaves the list null, so callers should check before iterating.
		/// </summary>
		[JsonProperty("FavoriteCompanies")]
		public List<int> FavoriteCompanies { get; set; }

		[JsonProperty("BlockCompanies")]
		public List<int> BlockCompanies { get; set; }

		[JsonProperty("ActiveCode")]
		public string ActiveCode { get; set; }

		[JsonProperty("ReferCode")]
		public string ReferCode { get; set; }

		[JsonProperty("ReferUser")]
		public string ReferUser { get; set; }

		/// <summary>
		/// Uses the same ReferCodeStatus enum as CustLoginOnSignResponse.
		/// </summary>
		[JsonProperty("ReferCodeStatus")]
		public ReferCodeStatus ReferCodeStatus { get; set; }
	}
}
