namespace Shared.Business.Components.Home.Main
{
    /// <summary>What the home header's left button does.</summary>
    public enum NavigationType
    {
        Menu,
        Back,
        Close
    }
}
