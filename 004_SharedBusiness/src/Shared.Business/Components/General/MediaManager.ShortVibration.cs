namespace Shared.Business.Components.General
{
    public partial class MediaManager
    {
        /// <summary>A short buzz (one second) to confirm a scan or a tap.</summary>
        public void PlayVibrator()
        {
            PlayVibrator(1);
        }
    }
}
