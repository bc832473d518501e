// Stand-in for the taxi back end: wallet charges and their QR codes, and the trip history in its first form (OnlineHistoryV2), which a done-trip push opens.
using System.Collections.Concurrent;
using System.Linq;
using Newtonsoft.Json.Linq;
using SkiaSharp;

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
        /// GET qr/&lt;bill&gt;.png (the ImageLink of CustCardCharge): a PNG of the QR code of that charge (bill, phone, amount); null for another path or an unknown bill.
        /// </summary>
        private byte[] QrPng(string path)
        {
            var bill = path.StartsWith("qr/") && path.EndsWith(".png") ? path.Substring(3, path.Length - 7) : null;
            if (bill == null || !Charges.TryGetValue(bill, out var charge))
            {
                return null;
            }

            return QrPng($"{bill}|{charge.Phone}|{charge.Amount}", 300);
        }

        /// <summary>
        /// A PNG of the QR code of the text, size pixels wide and high.
        /// </summary>
        public static byte[] QrPng(string text, int size)
        {
            var matrix = new ZXing.BarcodeWriterGeneric { Format = ZXing.BarcodeFormat.QR_CODE, Options = new ZXing.Common.EncodingOptions { Width = size, Height = size } }.Encode(text);
            using var bitmap = new SKBitmap(matrix.Width, matrix.Height);
            for (var y = 0; y < matrix.Height; y++)
            {
                for (var x = 0; x < matrix.Width; x++)
                {
                    bitmap.SetPixel(x, y, matrix[x, y] ? SKColors.Black : SKColors.White);
                }
            }

            using var data = bitmap.Encode(SKEncodedImageFormat.Png, 100);
            return data.ToArray();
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
