namespace Shared.Business.Resources
{
    // The icons of Font Awesome that the card history (PaymentHistoryPage) names.
    public static class FontAwesomeRegular
    {
        public const string UserSolid = Core.Resources.FontAwesomeKey.User;

        public const string CarSolid = Core.Resources.FontAwesomeKey.Car;
    }
}
