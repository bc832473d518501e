/*
 * Calls OnDisappearing when the grid is detached from its parent, giving subclasses an empty hook
 * to override.
 */
namespace Shared.Business.Components.Home.Main
{
    public partial class MainGrid
    {
        protected override void OnParentSet()
        {
            base.OnParentSet();
            if (Parent == null)
            {
                OnDisappearing();
            }
        }

        protected virtual void OnDisappearing()
        {
        }
    }
}
