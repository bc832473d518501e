namespace Shared.Core.MVVM
{
    /// <summary>The entries of the navigation drawer, in the order the menu shows them.</summary>
    public enum DrawerId
    {
        Booking,
        FixRoute,
        FixContact,
        FixTruck,
        History,
        Promotion,
        Article,
        Card,
        Help,
        FeedBack,
        About,
        ServiceSupport,
        ApproveRefCode,
        Language,
        Logout
    }
}
