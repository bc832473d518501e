/*
 * Partner resource options; IsTaxiG7 defaults to false until set.
 */
namespace Shared.Business.PartnerResource
{
    public partial class PartnerResourceOption
    {
        public bool IsTaxiG7 { get; set; }
    }
}
