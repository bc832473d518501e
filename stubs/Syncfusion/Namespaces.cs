// Stand-in for Syncfusion (Xamarin): namespaces that project files import without taking a type from them.
namespace Syncfusion.Data.Extensions
{
    /// <summary>
    /// Each namespace here holds only one empty internal class, so a using of it compiles, but none
    /// of the public types that these library namespaces hold are provided.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}

namespace Syncfusion.DataSource.Extensions
{
    internal static class NamespaceMarker
    {
    }
}

namespace Syncfusion.Licensing
{
    internal static class NamespaceMarker
    {
    }
}

namespace Syncfusion.ListView.XForms.Control
{
    internal static class NamespaceMarker
    {
    }
}

namespace Syncfusion.ListView.XForms.Helpers
{
    internal static class NamespaceMarker
    {
    }
}

namespace Syncfusion.ListView.XForms.Utility.Dependencies
{
    internal static class NamespaceMarker
    {
    }
}

namespace Syncfusion.SfBusyIndicator.XForms.Internals
{
    internal static class NamespaceMarker
    {
    }
}

namespace Syncfusion.SfListView.XForms
{
    internal static class NamespaceMarker
    {
    }
}

namespace Syncfusion.SfPullToRefresh
{
    internal static class NamespaceMarker
    {
    }
}

namespace Syncfusion.SfTabView.XForms
{
    internal static class NamespaceMarker
    {
    }
}

namespace Syncfusion.XForms.BusyIndicator
{
    internal static class NamespaceMarker
    {
    }
}

namespace Syncfusion.XForms.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace Syncfusion.XForms.NavigationDrawer
{
    internal static class NamespaceMarker
    {
    }
}

namespace Syncfusion.XForms.Picker
{
    internal static class NamespaceMarker
    {
    }
}
