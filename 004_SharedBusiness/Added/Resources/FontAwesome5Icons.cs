namespace Shared.Business.Resources
{
    /// <summary>The Font Awesome 5 icon codes that the G7 search page's templates name (written from SearchAddressPageG7.xaml).</summary>
    public static class FontAwesome5Solid
    {
        public static readonly string MapMarkerAlt = "\uf3c5";
    }

    public static class FontAwesome5ProLight
    {
        public static readonly string MapMarkerAlt = "\uf3c5";
        public static readonly string ChevronRight = "\uf054";
        public static readonly string AngleRight = "\uf105";
        public static readonly string InfoCircle = "\uf05a";
        public static readonly string LockAlt = "\uf30d";
    }
}
