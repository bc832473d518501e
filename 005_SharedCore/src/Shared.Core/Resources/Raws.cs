/*
 * Exposes three mp3 file names as fixed static strings; none reads the inherited resource
 * dictionary.
 */
namespace Shared.Core.Resources
{
    public sealed class Raws : ResValue
    {
        #region Strings

        public static string RalririxDispatched => "ralririx_dispatched.mp3";
        public static string RalririxRingtone => "ralririx_ringtone.mp3";
        public static string StaxiDispatched => "staxi_dispatched.mp3";

        #endregion
    }
}
