/*
 * Sync request for the V7 call, carried as JSON instead of with PropertyIndex attributes: seven
 * version numbers, each serialized under a JsonProperty name equal to its property name, so
 * renaming a property leaves the wire name unchanged.
 */
using Newtonsoft.Json;

namespace Shared.Connect.Http.Sync
{
	public class SyncDataV7Request
	{
		[JsonProperty("CompanyVersion")] public int CompanyVersion { get; set; }

    [JsonProperty("VehicleTypeVersion")] public int VehicleTypeVersion { get; set; }

    [JsonProperty("LandmarkVersion")] public int LandmarkVersion { get; set; }

    [JsonProperty("LandmarkRouteVersion")] public int LandmarkRouteVersion { get; set; }

    [JsonProperty("LandmarkRouteVehicleTypeVersion")] public int LandmarkRouteVehicleTypeVersion { get; set; }

    [JsonProperty("ConfigCustVersion")] public int ConfigCustVersion { get; set; }

    [JsonProperty("HighlightAddressVersion")] public int HighlightAddressVersion { get; set; }
  }
}
