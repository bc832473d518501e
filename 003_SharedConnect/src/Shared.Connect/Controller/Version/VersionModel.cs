/*
 * Version record sent by VersionRalririxAppUpsertController. It holds a numeric Version, the app
 * type, version and library code strings, description, author, and a creation date kept as a plain
 * string rather than a DateTime.
 */
using System;
using Newtonsoft.Json;

namespace Shared.Connect.Controller.Version
{
    public class VersionModel
    {
        [JsonProperty("Version")] public int Version { get; set; }

        [JsonProperty("CurrentAppType")] public CurrentAppType CurrentAppType { get; set; }
        [JsonProperty("VersionCode")] public string VersionCode { get; set; }
        [JsonProperty("Description")] public string Description { get; set; }
        [JsonProperty("Author")] public string Author { get; set; }
        [JsonProperty("VersionLib")] public string VersionLib { get; set; }
        [JsonProperty("VersionLibCode")] public string VersionLibCode { get; set; }
        [JsonProperty("CreatedDate")] public string CreatedDate { get; set; }
    }
}
