namespace Shared.Business.Resources
{
    /// <summary>The Font Awesome 5 icon codes that the G7 search page's templates name (written from SearchAddressPageG7.xaml).</summary>
    public static class FontAwesome5Solid
    {
        public static readonly string MapMarkerAlt = "\uf3c5";
    }
}
