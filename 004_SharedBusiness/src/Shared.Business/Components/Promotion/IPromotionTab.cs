/*
 * Declares a two-method contract, Reload and Update, for promotion tabs.
 */
namespace Shared.Business.Components.Promotion
{
    public interface IPromotionTab
    {
        void Reload();

        void Update();
    }
}
