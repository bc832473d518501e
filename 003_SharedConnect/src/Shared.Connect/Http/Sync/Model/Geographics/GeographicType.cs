namespace Shared.Connect.Http.Sync.Model.Geographics
{
    /// <summary>GeoType of a landmark's option (the geo nibble of InitBookMessage1209.RouteType).</summary>
    public enum GeographicType
    {
        Normal = 0
    }
}
