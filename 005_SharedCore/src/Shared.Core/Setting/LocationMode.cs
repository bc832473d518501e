namespace Shared.Core.Setting
{
    /// <summary>The phone's location setting (Android's Settings.Secure.LOCATION_MODE).</summary>
    public enum LocationMode
    {
        None,
        DeviceOnly,
        BatterySaving,
        HighAccuracy
    }
}
