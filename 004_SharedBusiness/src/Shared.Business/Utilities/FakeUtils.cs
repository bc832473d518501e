/*
 * Supplies canned data in place of live calls: a sync response deserialized from a JSON file in
 * the device's public external folder, and a hard-coded list of payment method entries returned
 * only when Utils.IsDebug() is true. The two public methods share no state, and each call reads or
 * builds its result afresh.
 */
using System.Collections.ObjectModel;
using System.IO;
using Shared.Business.PartnerComponents.JalbeTor;
using Shared.Connect.ApiCore;
using Shared.Connect.Http.Sync;
using Shared.Core.Dependency;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.Utilities;

namespace Shared.Business.Utilities
{
    public static class FakeUtils
    {
        /// <summary>
        /// Joins the public external folder with the bare file name and logs both the full path and
        /// the raw text before deserializing; a missing file makes File.ReadAllText throw, and
        /// nothing here catches it.
        /// </summary>
        private static T ReadJsonFile<T>(string filename) where T : class
        {
            string filePath = Path.Combine(FileSystemService.Current.PublicExternalFolder, filename);
            Logger.Debug("ReadJsonFile fileName", filePath);
            string json = File.ReadAllText(filePath);
            Logger.Debug("ReadJsonFile json", json);
            return json.DeserializeJson<T>();
        }

        public static HttpResponse<SyncDataV7Response> ReadSyncDataV7Response()
        {
            // The name is fixed, so the JSON must sit directly in the public external folder as
            // syncv7.json.
            return ReadJsonFile<HttpResponse<SyncDataV7Response>>("syncv7.json");
        }

        public static ObservableCollection<PaymentMethodTypeItem> GetListPaymentType()
        {
            if (Utils.IsDebug())
            {
                // Every entry starts inactive and uses the same icon glyph; a new collection is
                // built per call, so edits to one result never reach the next.
                return new ObservableCollection<PaymentMethodTypeItem>
                {
                    new PaymentMethodTypeItem {Name = "VietcomBank", IsActive = false, ImageUrL = "\uF19C", AccountNumber = "10202690243"},
                    new PaymentMethodTypeItem { Name = "BIDV", IsActive = false, ImageUrL = "\uF19C", AccountNumber = "109999690243"},
                    new PaymentMethodTypeItem { Name = "Agribank", IsActive = false, ImageUrL = "\uF19C", AccountNumber = "888888888888",},
                    new PaymentMethodTypeItem { Name = "ViettinBank", IsActive = false, ImageUrL = "\uF19C", AccountNumber = "1112434343"},
                    new PaymentMethodTypeItem { Name = "TechcomBank", IsActive = false, ImageUrL = "\uF19C", AccountNumber = "46534126732"}
                };  
            }
            
            // Outside debug the caller gets an empty collection, not null.
            return new ObservableCollection<PaymentMethodTypeItem>();
        }
    }
}
