/*
 * Two constant route code strings, compiled into each caller as literal values.
 */
namespace Shared.Business.Storage.Bo
{
    public static class RouteCode
    {
        public const string OtherUserRoute = "TUYENDATHO";
        public const string MonthlyBookRoute = "TUYENGOITHANG";
    }
}
