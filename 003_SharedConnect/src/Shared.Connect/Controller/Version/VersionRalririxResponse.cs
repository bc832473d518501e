/*
 * Reply to the version upsert, holding a single boolean Result.
 */
using Newtonsoft.Json;

namespace Shared.Connect.Controller.Version
{
    public class VersionRalririxResponse
    {
        [JsonProperty("Result")] public bool Result { get; set; }
    }
}
