/*
 * The history request sends a phone number, a password, a long RecentBookTime and two ID lists,
 * one for updates and one for deletes. The response returns the matching HistoryParser entries.
 */
using System.Collections.Generic;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.ApiHistory
{
    public class HistoryRequest
    {
        [PropertyIndex(Index = 0)]
        public string PhoneNumber { get; set; }
        [PropertyIndex(Index = 1)]
        public string Password { get; set; }
        [PropertyIndex(Index = 2)]
        public long RecentBookTime { get; set; }
        [PropertyIndex(Index = 3)]
        public List<string> UpdateIDs { get; set; }
        [PropertyIndex(Index = 4)]
        public List<string> DeleteIDs { get; set; }
    }

    public class HistoryResponse
    {
        [PropertyIndex(Index = 0)]
        public List<HistoryParser> Histories { get; set; }
    }
}
