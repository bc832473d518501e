// Stand-in for Xamarin.CommunityToolkit: namespaces that the app's files import without calling any of their members.
namespace Xamarin.CommunityToolkit.Extensions
{
    /// <summary>
    /// Each type here is empty, lacking all of the toolkit's members.
    /// </summary>
    public static class NavigationExtensions
    {
    }
}

namespace Xamarin.CommunityToolkit.ObjectModel
{
    public abstract class ObservableObject
    {
    }
}

namespace Xamarin.CommunityToolkit.Helpers
{
    public class LocalizationResourceManager
    {
    }
}

namespace Xamarin.CommunityToolkit.Core
{
    public abstract class MediaSource
    {
    }
}

namespace Xamarin.CommunityToolkit.Converters
{
    public abstract class BaseConverterOneWay
    {
    }
}

namespace Xamarin.CommunityToolkit.UI.Views.Options
{
    public class MessageOptions
    {
    }
}

namespace Xamarin.CommunityToolkit.Markup
{
    public static class GridRowsColumns
    {
    }
}
