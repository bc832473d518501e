/*
 * Carries a card charge request, tagged PropertyIndex 0 through 3: company, mobile, password and
 * an integer Amount.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class CustCardChargeRequest
    {
        [PropertyIndex(Index = 0)]
        public int CompanyId { get; set; }

        [PropertyIndex(Index = 1)]
        public string Mobile { get; set; }

        [PropertyIndex(Index = 2)]
        public string Password { get; set; }

        [PropertyIndex(Index = 3)]
        public int Amount { get; set; }
    }
}
