using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.Components.Home
{
    /// <summary>A fragment that follows the map camera when it stops moving.</summary>
    public interface ICameraIdledEvent
    {
        void CameraIdled(CameraPosition cameraPosition);
    }
}
