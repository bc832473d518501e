namespace Shared.Business.Resources
{
    public class FontDimen : Core.Resources.FontDimen
    {
        // The G7 search page's templates name this size; it is the medium one.
        public static readonly double Middle = Medium;
    }

    public class FontFamilyCore : Core.Resources.FontFamilyCore
    {
    }
}

namespace Shared.Business
{
    // Files under Shared.Business.* that import both Shared.Core.Resources and Shared.Business.Resources find these
    // first (enclosing namespace), so the names stay unambiguous; the XAML takes the Resources ones (rs:FontDimen).
    public class FontDimen : Resources.FontDimen
    {
    }

    public class FontFamilyCore : Resources.FontFamilyCore
    {
    }
}
