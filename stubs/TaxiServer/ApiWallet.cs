// Stand-in for the taxi back end: wallet charges, and the trip history in its first form (OnlineHistoryV2), which a done-trip push opens.
using System.Collections.Concurrent;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace TaxiServer
{
    public partial class Server
    {
        /// <summary>
        /// Wallet charges by bill number (CustCardCharge): phone and amount, credited only once paid at the bank, which nothing does here.
        /// </summary>
        public ConcurrentDictionary<string, (string Phone, int Amount)> Charges { get; } = new ConcurrentDictionary<string, (string Phone, int Amount)>();

        private void RegisterWallet()
        {
            On("OnlineHistoryV2", HistoryV2);
        }

        /// <summary>
        /// OnlineHistoryV2: the trips of OnlineHistoryV3/V4 with their points flat (lat, lng, address, name) and the status by number.
        /// </summary>
        private object HistoryV2(Call c)
        {
            var answer = History(c);
            if (answer is Fail)
            {
                return answer;
            }

            var histories = (JArray)JObject.FromObject(answer)["Histories"];
            foreach (var item in histories.Cast<JObject>())
            {
                foreach (var point in new[] { "From", "To" })
                {
                    var address = item[point + "Address"] as JObject;
                    item[point + "LatCoordinate"] = address?["Lat"] ?? 0;
                    item[point + "LongCoordinate"] = address?["Lng"] ?? 0;
                    item[point + "Name"] = address?["Name"];
                    item[point + "Address"] = address?["Address"];
                }

                item["Status"] = Enums.Value("HistoryStatus", (string)item["Status"]);
            }

            return new { Histories = histories };
        }
    }
}
