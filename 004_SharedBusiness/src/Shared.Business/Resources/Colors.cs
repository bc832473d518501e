/*
 * Exposes application-wide color resources to C# code as typed static properties. Each property
 * looks up the current application's resource dictionary under a key equal to its own name and
 * casts the stored object to a Color. Nothing is cached, so every read repeats the lookup, and
 * Application.Current with its resources must be set up before any property is used.
 */
using Xamarin.Forms;

namespace Shared.Business.Resources
{
    /// <summary>
    /// Renaming any property here also changes the resource key it reads, so the matching entry in
    /// the application's resources must be renamed with it.
    /// </summary>
    public static class Colors
    {
        /// <summary>
        /// A missing key makes the dictionary indexer throw KeyNotFoundException, and an entry that
        /// is not a Color throws InvalidCastException from the cast; neither is caught here.
        /// </summary>
        public static Color TextColorLight => (Color)Application.Current.Resources[nameof(TextColorLight)];
        public static Color TextColorMain => (Color)Application.Current.Resources[nameof(TextColorMain)];
        public static Color TextColorDark => (Color)Application.Current.Resources[nameof(TextColorDark)];
        public static Color TextColorPale => (Color)Application.Current.Resources[nameof(TextColorPale)];
        public static Color ColorGray => (Color)Application.Current.Resources[nameof(ColorGray)];
        public static Color ColorGrayLight => (Color)Application.Current.Resources[nameof(ColorGrayLight)];
        public static Color ColorGrayLighter => (Color)Application.Current.Resources[nameof(ColorGrayLighter)];
        public static Color ColorGrayDark => (Color)Application.Current.Resources[nameof(ColorGrayDark)];
        public static Color ColorYellow => (Color)Application.Current.Resources[nameof(ColorYellow)];
        public static Color ColorGreen => (Color)Application.Current.Resources[nameof(ColorGreen)];
        public static Color ColorRedLight => (Color)Application.Current.Resources[nameof(ColorRedLight)];
        public static Color ColorGreenLight => (Color)Application.Current.Resources[nameof(ColorGreenLight)];
        public static Color ColorCyanLight => (Color)Application.Current.Resources[nameof(ColorCyanLight)];
        public static Color TintColor => (Color)Application.Current.Resources[nameof(TintColor)];
        public static Color BgLight => (Color)Application.Current.Resources[nameof(BgLight)];
        public static Color BgPale => (Color)Application.Current.Resources[nameof(BgPale)];
        public static Color FgPale => (Color)Application.Current.Resources[nameof(FgPale)];
        public static Color ColorGray300 => (Color)Application.Current.Resources[nameof(ColorGray300)];
        public static Color BgLighter => (Color)Application.Current.Resources[nameof(BgLighter)];
        public static Color FgLighter => (Color)Application.Current.Resources[nameof(FgLighter)];
        public static Color ColorGray100 => (Color)Application.Current.Resources[nameof(ColorGray100)];
        public static Color DividerColor => (Color)Application.Current.Resources[nameof(DividerColor)];
        public static Color DividerColorLight => (Color)Application.Current.Resources[nameof(DividerColorLight)];
        /// <summary>
        /// Because the value is read on each access, code that reads it again sees a replaced
        /// resource, but a Color already assigned to a view stays as it was.
        /// </summary>
        public static Color Primary => (Color)Application.Current.Resources[nameof(Primary)];
        public static Color Second => (Color)Application.Current.Resources[nameof(Second)];
        public static Color Orange => (Color)Application.Current.Resources[nameof(Orange)];
        public static Color Danger => (Color)Application.Current.Resources[nameof(Danger)];
        public static Color VehiclePlateColor => (Color)Application.Current.Resources[nameof(VehiclePlateColor)];
        public static Color TextColor => (Color)Application.Current.Resources[nameof(TextColor)];
        public static Color Border => (Color)Application.Current.Resources[nameof(Border)];
    }
}
