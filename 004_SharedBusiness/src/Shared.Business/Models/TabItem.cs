/*
 * Declares tab lifecycle callbacks for reload, update and appear/disappear; ITabItem combines all
 * three interfaces.
 */
namespace Shared.Business.Models
{
    public interface ITabReload
    {
        void OnTabReload();
    }

    public interface ITabUpdate
    {
        void OnTabUpdate();
    }

    public interface ITabAppear
    {
        void OnTabAppearView();

        void OnTabDisappearView();
    }

    public interface ITabItem : ITabReload, ITabUpdate, ITabAppear
    {
    }
}
