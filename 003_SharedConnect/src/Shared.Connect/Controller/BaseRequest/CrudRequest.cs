/*
 * Adds a record id and a command type to the credentialed request, so a single request shape can
 * carry different commands for one record.
 */
using Shared.Connect.Http;
using Newtonsoft.Json;

namespace Shared.Connect.Controller.BaseRequest
{
    public class CrudRequest: AppRequest
    {
        [JsonProperty("Id")]
        public int Id { get; set; }

        [JsonProperty("ActionCommandType")]
        public ActionCommandType ActionCommandType { get; set; }
    }

}
