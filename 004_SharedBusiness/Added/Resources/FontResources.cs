namespace Shared.Business.Resources
{
    public class FontDimen : Core.Resources.FontDimen
    {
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
