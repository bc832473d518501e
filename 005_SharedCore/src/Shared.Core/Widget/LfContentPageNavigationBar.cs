using Xamarin.Forms;

namespace Shared.Core.Widget
{
    public partial class LfContentPage
    {
        /// <summary>Whether the navigation page shows its bar over this page.</summary>
        public bool HasNavigationBar
        {
            get => NavigationPage.GetHasNavigationBar(this);
            set => NavigationPage.SetHasNavigationBar(this, value);
        }
    }
}
