// Stand-in for Rg.Plugins.Popup: the extensions namespace that the app's files import; none of its members are called.
namespace Rg.Plugins.Popup.Extensions
{
    public static class NavigationExtension
    {
    }
}
