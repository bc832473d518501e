/*
 * Extends the core font family names with four Verdana variant name strings that views can use as
 * font families.
 */
using Shared.Core.Resources;

namespace Shared.Business.Resources
{
    public class FontVerdana : FontFamilyCore
    {
        public static readonly string Verdana = "Verdana";
        public static readonly string VerdanaB = "VerdanaB";
        public static readonly string VerdanaI = "VerdanaI";
        public static readonly string VerdanaZ = "VerdanaZ";
    }
}
