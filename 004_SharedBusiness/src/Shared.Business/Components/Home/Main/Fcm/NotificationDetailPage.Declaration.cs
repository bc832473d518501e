namespace Shared.Business.Components.Home.Main.Fcm
{
    public partial class NotificationDetailPage
    {
    }
}
