/*
 * Asks for one card by Serial, with the owner's mobile and password, plus paging values. Page
 * defaults to 0, and PageSize has no initializer, so it is also 0 unless a caller sets it.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class CustGetCardDetailRequest
    {
        [PropertyIndex(Index = 0)]
        public string Serial { get; set; }

        [PropertyIndex(Index = 1)]
        public string Mobile { get; set; }

        [PropertyIndex(Index = 2)]
        public string Password { get; set; }

        [PropertyIndex(Index = 3)]
        public int Page { get; set; } = 0;

        [PropertyIndex(Index = 4)]
        public int PageSize { get; set; }
    }
}
