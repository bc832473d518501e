/*
 * Three single-method callbacks for a view's creation, each appearance and each disappearance.
 */
namespace Shared.Core.Widget
{
    public interface IOnCreateView
    {
        void OnCreateView();
    }

    public interface IOnAppearView
    {
        void OnAppearView();
    }

    public interface IOnDisappearView
    {
        void OnDisappearView();
    }
}
