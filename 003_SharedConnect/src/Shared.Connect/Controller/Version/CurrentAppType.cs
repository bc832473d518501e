/*
 * App type for version requests; Default is 0.
 */
namespace Shared.Connect.Controller.Version
{
    public enum CurrentAppType
    {
        Default = 0,
        PartnerGalteTix = 1,
    }
}
