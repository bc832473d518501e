/*
 * Builds the version-5 registration contract on top of V3. RegisterV5Request inherits every V3
 * field, including those from CrudRequest, and adds one flag. RegisterV5Response is a separate
 * type whose Code is a RegisterCode; RegisterV5Controller binds both to HttpJsonAction.
 */
using Shared.Connect.ApiCore;
using Newtonsoft.Json;
using Shared.Connect.Constant;
using System.Collections.Generic;
using Shared.Connect.Controller.Account.Model;

namespace Shared.Connect.Controller.Account
{
	public class RegisterV5Controller : HttpJsonAction<RegisterV5Request, RegisterV5Response>
	{
	}

	public class RegisterV5Request : RegisterV3Request
	{
		[JsonProperty("DontRegisterAccountExist")]
		public bool DontRegisterAccountExist { get; set; }
	}

	public class RegisterV5Response
	{
		[JsonProperty("Code")]
		public RegisterCode Code { get; set; }

		[JsonProperty("Message")]
		public string Message { get; set; }

		[JsonProperty("Time")]
		public long Time { get; set; }

		[JsonProperty("RefId")]
		public string RefId { get; set; }

		/// <summary>
		/// CodeActive and ActiveCode are distinct JSON keys filled independently, and either is
		/// null when the server omits it.
		/// </summary>
		[JsonProperty("CodeActive")]
		public string CodeActive { get; set; }

		/// <summary>
		/// Company id lists stay null, not empty, when their key is absent, so check before
		/// iterating.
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

		[JsonProperty("ReferCodeStatus")]
		public ReferCodeStatus ReferCodeStatus { get; set; }
	}
}
