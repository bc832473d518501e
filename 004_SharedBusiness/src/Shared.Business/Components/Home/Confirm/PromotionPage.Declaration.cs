namespace Shared.Business.Components.Home.Confirm
{
    public partial class PromotionPage
    {
    }
}
