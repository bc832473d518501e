/*
 * Describes a selectable country with calling codes and search text, and supplies a fixed default
 * country.
 */
namespace Shared.Business.Storage.Bo
{
    public class Country
    {
        public string Name { get; set; }
        public string Alpha2Code { get; set; }
        public string[] CallingCodes { get; set; }
        public string IconName { get; set; }
        public string SearchText { get; set; }

        public static Country GetDefaultCountry()
        {
            return new Country { Name = "Viet Nam", Alpha2Code = "VN", CallingCodes = new[] { "84" }, IconName = "vn", SearchText = "viet nam 84 vn" };
        }

        public Country ShallowCopy()
        {
            // MemberwiseClone copies the CallingCodes array reference, so the copy and the
            // original share one array.
            return (Country) MemberwiseClone();
        }
    }
}
