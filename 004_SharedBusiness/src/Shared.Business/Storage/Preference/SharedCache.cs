/*
 * Static typed accessors over key-value preferences. Simple values go straight through
 * Xamarin.Essentials Preferences, objects go through the inherited GetObject/SetObject, and most
 * getters give the default used when a key is absent. Lists of read ids are packed as
 * ';'-separated integers. The connection environment falls back to a legacy developer flag, and
 * the last location falls back to a default address. SharedTimeWaitSms is the object stored for
 * the SMS wait window.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Shared.Business.Models;
using Shared.Business.Resources;
using Shared.Connect.Constant;
using Shared.Core.Extender;
using Shared.Core.StoragePreference;
using Xamarin.Essentials;

namespace Shared.Business.Storage.Preference
{
    public class SharedCache : SharedPreference
    {
        /*------------------------------*/
        private const string KeyTimeWaitSms = "TIME_WAIT_SMS";
        private const string KeyTimeWaitSmsV2 = "TIME_WAIT_SMS_V2";
        private const string KeyLastestLocation = "LASTEST_LOCATION";
        private const string KeyOldVersionApp = "APP_VERION";
        private const string KeyLibVersionApp = "LIB_APP_VERION";
        private const string KeyRegisterUuid = "REGISTER_UUID";
        private const string LogFileNameKey = "LOG_FILE_NAME";
        private const string TokenKeyFirebaseKey = "NotificationTokenKey";
        /*Dừng sử dụng từ phiên bản 5.11.090*/
        private const string DeveloperKey = "DEVELOPER";
        private const string ConnectEnvType = "CONNECT_ENV_TYPE";
        private const string AppIdKey = "APP_ID";
        private const string DontAllowLocationKey = "DontAllowLocation";
        private const string OverViewKey = "OverView";
        private const string NotifyReadKey = "NotifyRead";
        private const string PromotionNewsReadKey = "PromotionNewsReads";
        private const string KeyLastSyncTime = "KeyLastSyncTime";
        private const string DevStatusKey = "DEV_STATUS";
        /*------------------------------*/
        
        private static readonly char[] charSeparators = {';'};
        public static SharedTimeWaitSms TimeWaitSmsV2
        {
            set => SetObject(KeyTimeWaitSmsV2, value);
            // Returns null when nothing is stored, so callers must handle a missing wait window.
            get => GetObject<SharedTimeWaitSms>(KeyTimeWaitSmsV2, null);
        }
        
        public static PreferenceVersionApp OldVersionApp
        {
            // When nothing is stored, the returned default has AppVersion and LibVersion both 0,
            // and it is not saved.
            get => GetObject(KeyOldVersionApp, new PreferenceVersionApp());
            set => SetObject(KeyOldVersionApp, value);
        }
        
        public static PreferenceVersionApp LibVersionApp
        {
            get => GetObject(KeyLibVersionApp, new PreferenceVersionApp());
            set => SetObject(KeyLibVersionApp, value);
        }

        public static Address LastLocation
        {
            get
            {
                var temp = GetObject<Address>(KeyLastestLocation, null);
                // A stored address is used only if it is present and does not report IsOrigin.
                // Otherwise a new default is built from Constants, so this getter never returns
                // null.
                if (temp != null && !temp.IsOrigin())
                {
                    return temp;
                }

                // The fallback is not written back, so the key stays unset until a location is
                // assigned.
                return new Address
                {
                    Lat = Constants.DefaultLocation.Latitude.Float(),
                    Lng = Constants.DefaultLocation.Longitude.Float(),
                    Name = Constants.DefaultAddress,
                    FormattedAddress = Constants.DefaultAddress
                };
            }
            set => SetObject(KeyLastestLocation, value);
        }

        public static string RegisterUuid
        {
            get => Preferences.Get(KeyRegisterUuid, string.Empty);
            set => Preferences.Set(KeyRegisterUuid, value);
        }

        public static long LastSyncTime
        {
            get => Preferences.Get(KeyLastSyncTime, 0L);
            set => Preferences.Set(KeyLastSyncTime, value);
        }
        
        public static string LogFileName
        {
            get => Preferences.Get(LogFileNameKey, string.Empty);
            set => Preferences.Set(LogFileNameKey, value);
        }

        public static string TokenKeyFirebase
        {
            get => Preferences.Get(TokenKeyFirebaseKey, string.Empty);
            set => Preferences.Set(TokenKeyFirebaseKey, value);
        }

        /// <summary>
        /// Read only as the fallback inside ConnectionEnv.
        /// </summary>
        [System.Obsolete("Dừng sử dụng từ phiên bản 5.11.090")]
        private static bool IsUseServerTest => Preferences.Get(DeveloperKey, false);
        
        public static ConnectionEnvType ConnectionEnv
        {
            set => Preferences.Set(ConnectEnvType, (int) value);
            // Once set, the stored int wins. Before that, the legacy DeveloperKey boolean picks
            // Test when true and Press otherwise, so the first assignment to ConnectionEnv makes
            // the legacy key irrelevant.
            get => (ConnectionEnvType) Preferences.Get(ConnectEnvType, IsUseServerTest ? (int)ConnectionEnvType.Test : (int)ConnectionEnvType.Press);
        }
        
        public static string AppId
        {
            // Defaults to null, unlike the other string keys here, which default to an empty
            // string.
            get => Preferences.Get(AppIdKey, null);
            set => Preferences.Set(AppIdKey, value);
        }

        /// <summary>
        /// Mặc định false.
        /// Nếu không cho phép lấy vị trí => Lấy vị trí mặc định.
        /// </summary>
        public static bool DontAllowLocation
        {
            get => Preferences.Get(DontAllowLocationKey, false);
            set => Preferences.Set(DontAllowLocationKey, value);
        }
        
        public static bool IsShowOverView
        {
            // Reads true until false is stored.
            get => Preferences.Get(OverViewKey, true);
            set => Preferences.Set(OverViewKey, value);
        }

        public static Dictionary<int, string> NotifyReads
        {
            get
            {
                // The stored form is the id list written by the setter, for example "3;7;".
                var data = Preferences.Get(NotifyReadKey, null);
                if (string.IsNullOrWhiteSpace(data))
                {
                    return new Dictionary<int, string>();
                }

                // Splitting "3;7;" with RemoveEmptyEntries gives "3" and "7", and each becomes
                // both the parsed key and the text value: {3:"3", 7:"7"}. A non-numeric piece
                // makes int.Parse throw, and a repeated id makes ToDictionary throw.
                return data
                    .Split(charSeparators, System.StringSplitOptions.RemoveEmptyEntries)
                    .ToDictionary(s => int.Parse(s), s => s);
            }
            set
            {
                // A null or empty dictionary returns without writing, so the list stored before
                // stays as it is.
                if (value == null || value.Empty())
                {
                    return;
                }

                var sb = new StringBuilder();
                // Only keys are saved; values are dropped and rebuilt from the key text on read,
                // so {3:"x"} reads back as {3:"3"}.
                foreach (var item in value)
                {
                    sb.Append(item.Key);
                    sb.Append(charSeparators[0]);
                }

                Preferences.Set(NotifyReadKey, sb.ToString());
            }
        }
        
        public static Dictionary<int, string> PromotionNewsReads
        {
            get
            {
                // Same ';'-separated format and parsing as NotifyReads, under its own key.
                var data = Preferences.Get(PromotionNewsReadKey, null);
                if (string.IsNullOrWhiteSpace(data))
                {
                    return new Dictionary<int, string>();
                }

                return data
                    .Split(charSeparators, System.StringSplitOptions.RemoveEmptyEntries)
                    .ToDictionary(s => int.Parse(s), s => s);
            }
            // Same write rules as NotifyReads: null or empty input is ignored and only keys are
            // kept.
            set
            {
                if (value == null || value.Empty())
                {
                    return;
                }

                var sb = new StringBuilder();
                foreach (var item in value)
                {
                    sb.Append(item.Key);
                    sb.Append(charSeparators[0]);
                }

                Preferences.Set(PromotionNewsReadKey, sb.ToString());
            }
        }

        public static int DevStatus
        {
            // The bit set read and written by DevStatusShared; 0 when never written.
            get => Preferences.Get(DevStatusKey, 0);
            set => Preferences.Set(DevStatusKey, value);
        }
    }

    /// <summary>
    /// JSON object stored under the SMS wait key, holding the start and end times as longs and the
    /// OTP code.
    /// </summary>
    public class SharedTimeWaitSms
    {
        [JsonProperty("StartTime")]
        public long StartTime { get; set; }

        [JsonProperty("EndTime")]
        public long EndTime { get; set; }

        [JsonProperty("SmsOtpCode")]
        public string SmsOtpCode { get; set; }
    }
}
