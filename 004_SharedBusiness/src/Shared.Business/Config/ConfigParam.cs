/*
 * Keeps the app's runtime settings in two static dictionaries: Map holds raw Setting rows by key,
 * and MapJson caches objects already deserialized from them. LoadDefaultConfig rebuilds Map in
 * order: it clears both dictionaries, adds the built-in defaults from LoadResourceConfig, then
 * adds the active rows from the local repository. The typed readers GetInt, GetBoolean and
 * GetString turn a missing or unconvertible value into a fixed default. GetJsonObj deserializes
 * JSON and falls back to a supplied factory, then to new T(). The Get...Config helpers go through
 * GetMapJsonObj, so each section is parsed once and reused until Clear, while Update writes
 * through SettingDao before putting the row into Map.
 */
using Newtonsoft.Json;
using Shared.Business.Languages;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Connect;
using Shared.Connect.Constant;
using Shared.Connect.Controller.ApiConfig;
using Shared.Connect.ModelConfig;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.Utilities;
using Shared.Data;
using Shared.Data.RealmEntity;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Shared.Business.Config
{
    /// <summary>
    /// The key constants below are the strings stored in Setting.Key; several marked Obsolete are
    /// still read as fallbacks by GetAccountConfig and GetMenuConfig.
    /// </summary>
    public class ConfigParam
    {
        /// <summary>
        /// Seeded to false by LoadResourceConfig through SetQuerySetting.
        /// </summary>
        public const string QuerySetting = "QUERY_SETTING";
        private const char Space = ';';
        public const string ModuleBookingCar = "MODULE_BOOKING_CAR";
        public const string ModuleCompanyOption = "MODULE_COMPANY_OPTION";
        [Obsolete("Chuyển sang cấu hình AccountConfig")]
        private const string ModuleReferenceCode = "MODULE_REFERENCE_CODE";
        [Obsolete("Chuyển sang cấu hình AccountConfig")]
        private const string NameRegisterRequired = "NAME_RIGISTER_REQUIRED";
        [Obsolete("Chuyển sang cấu hình AccountConfig")]
        private const string EmailRegisterRequired = "EMAIL_RIGISTER_REQUIRED";
        [Obsolete("Chuyển sang cấu hình AccountConfig")]
        private const string AddressRegisterRequired = "ADDRESS_RIGISTER_REQUIRED";
        [Obsolete("Chuyển sang cấu hình AccountConfig - isSignup")]
        public const string EnableSignInPage = "ENABLE_SIGNIN_PAGE";
        public const string ModuleRouteSelect = "MODULE_ROUTE_SELECT";
        public const string RequiredLocation = "REQUIRED_LOCATION";


        [Obsolete("Chuyển sang cấu hình MenuConfig")]
        public const string ModuleArticleEnable = "MODULE_ARTICLE_ENABLE";
        public const string KeyPlaceSearch = "KEY_PLACE_SEARCH";
        public const string PaymentManagement = "PAYMENT_MANAGEMENT";
        public const string RadiusSearch = "RADIUS_SEARCH";
        public const string EditableFromAddress = "EDITABLE_FROM_ADDRESS";
        public const string FeedbackHotline = "FEEDBACK_HOTLINE";
        public const string MenuMemberCardAndBonusPoint = "MENU_MEMBERCARD_BONUSPOINT";
        public const string ModuleBookSchedule = "MODULE_BOOK_SCHEDULE";


        public const string GetBySearchStr = "GET_BY_SEARCHSTR";
        public const string GetByAddName = "GET_BY_ADDRESS_NAME";

        public const string CallingWhenNoCarReceiveBook = "CALLING_WHEN_NO_CAR_RECEIVE_BOOK";
        public const string DiscoveryPromotion = "DISCOVERY_PROMOTION";
        public const string MaxDistanceForOldDriver = "MAX_DISTANCE_FOR_OLD_DRIVER";
        public const string TimeOldBookAndNewBook = "TIME_OLD_BOOK_AND_NEW_BOOK";
        public const string MaxDistanceForInvite = "MAX_DISTANCE_FOR_INVITE";
        public const string EnableEstimateAlert = "ENABLE_ESTIMATE_ALERT";
        public const string CalcEstimate = "CALC_ESTIMATE";
        public const string Debug = "DEBUG";
        [Obsolete("Chuyển sang cấu hình MenuConfig")]
        public const string ModuleMenuPromotion = "MODULE_MENU_PROMOTION";
        [Obsolete("Chuyển sang cấu hình MenuConfig")]
        public const string MenuFixedRoute = "MENU_FIXED_ROUTE";
        [Obsolete("Chuyển sang cấu hình MenuConfig")]
        public const string MenuFixedTruck = "MENU_FIXED_TRUCK";
        [Obsolete("Chuyển sang cấu hình MenuConfig")]
        public const string MenuFixedContract = "MENU_FIXED_CONTRACT";
        public const string ModuleEnableDialogCallByOperators = "MODULE_ENABLE_DIALOG_CALL_BY_OPERATORS";
        [Obsolete("Chuyển sang cấu hình LANGUAGE")]
        public const string EnableLanguage = "ENABLE_LANGUAGE";
        public const string Language = "LANGUAGE";
        public const string AutocompleteAdd = "AUTOCOMPLETE_ADD";
        public const string ZoomMap = "ZOOM_MAP";
        public const string EnableDstBaLocation = "ENABLE_DST_BA_LOCATION";
        public const string MaxTimeEnableRating = "MAX_TIME_ENABLE_RATING";
        public const string EnableFeedBackLater = "ENABLE_FEED_BACK_LATER";
        public const string PopupNewImageUrl = "POPUPNEW_IMAGE_URL";
        public const string AutoSearchType = "AUTO_SEARCH_TYPE";
        public const string AutoSearchPnc = "AUTO_SEARCH_PNC";
        public const string EnableMenuSwitchBoard = "ENABLE_MENU_SWITCH_BOARD";
        public const string AppThemeConfig = "APP_THEME";
        public const string AlertEmergency = "ALERT_EMERGENCY";
        public const string ModuleReviewTrackingLog = "MODULE_REVIEW_TRACKING_LOG";

        public const string EnableElectricContract = "ENABLE_ELECTRIC_CONTRACT";
        public const string EnableBillVat = "ENABLE_BILL_VAT";

        public const string WaitFinishBooking = "WAIT_FINISH_BOOKING";
        public const string MapMoveLock = "LOCK_MOVE_MAP";
        public const string DomainLimousine = "DOMAIN_LIMOUSINE";
        public const string ModuleAddDstAddress = "MODULE_ADD_DST_ADDRESS";
        private const string Wallet = "WALLET";
        public const string ModuleQuickBooking = "MODULE_QUICK_BOOKING";
        public const string SelectFavoriteCompany = "SELECT_FAVORITE_COMPANY";
        public const string ShowNotifyByRoute = "SHOW_NOTIFY_BY_ROUTE";
        public const string DriverJoinApp = "DRIVER_JOIN_APP";



        public const string HttpMethodConfig = "HTTP_METHOD";
        public const string OrderConfig = "ORDER_CONFIG";
        public const string CarInfoConfig = "CAR_INFO";
        public const string BookingConfig = "BOOKING_PAGE";
        public const string ConfirmConfig = "CONFIRM_TAXI";
        public const string AccountConfig = "ACCOUNT";
        public const string AccountEditConfig = "ACCOUNT_EDIT";
        public const string GratitudeConfig = "ACCOUNT_GRATITUDE";
        public const string MenuConfig = "MENU";
        public const string HistoryConfig = "HISTORY";
        public const string DashboardConfig = "DASHBOARD";
        public const string UrlConfig = "URL_CONFIG";
        public const string Advertisement = "ADVERTISEMENT";
        public const string TaxBill = "TAX_BILL";
        public const string ConfirmPickup = "CONFIRM_PICKUP";
        public const string AddressConfig = "ADDRESS_CONFIG";
        public const string TrackingConfig = "TRACKING_CONFIG";
        public const string SurchargeConfig = "SURCHARGE_CONFIG";
        public const string RatingConfig = "RATING";
        public const string SearchAddress = "SEARCH_ADDRESS";
        public const string AutoMapKey = "AUTO_MAP_KEY";
        /// <summary>
        /// Raw settings by key, filled only through Add; Get reads from it, and callers treat a
        /// null result as a missing key.
        /// </summary>
        private static readonly Dictionary<string, Setting> Map = new Dictionary<string, Setting>();
        /// <summary>
        /// Cache of deserialized config objects by key, filled only by GetMapJsonObj via
        /// AddMapJson; Update leaves it untouched, so a cached object keeps its old values until
        /// Clear runs.
        /// </summary>
        private static readonly Dictionary<string, object> MapJson = new Dictionary<string, object>();

        /// <summary>
        /// Order matters: Clear first so stale cached objects go, then the built-in defaults, then
        /// the active stored rows, which are added after the defaults under the same keys; if the
        /// repository returns null, only the defaults remain.
        /// </summary>
        public static void LoadDefaultConfig()
        {
            Clear();
            LoadResourceConfig();

            var settings = BaseRepository.Instance.All<SettingRealm>(StatusType.Active);
            if (settings == null)
                return;
            settings.ForEach(realm =>
            {
                // DataType is held as a number on the realm row and is cast back to the enum here.
                Add(new Setting(realm.Key, realm.Value, (DataType)realm.DataType));
            });
        }

        /// <summary>
        /// Empties both dictionaries, so GetMapJsonObj deserializes each section again on its next
        /// call.
        /// </summary>
        public static void Clear()
        {
            MapJson.Clear();
            Map.Clear();
        }

        /// <summary>
        /// Returns the live dictionary rather than a copy, so any change the caller makes affects
        /// every later lookup.
        /// </summary>
        public static Dictionary<string, Setting> GetMaps()
        {
            return Map;
        }

        /// <summary>
        /// Protected so a derived class can change the QUERY_SETTING flag; the row goes through Add
        /// like any other.
        /// </summary>
        protected static void SetQuerySetting(bool value)
        {
            Add(new Setting(QuerySetting, value, DataType.Bool));
        }

        /// <summary>
        /// Built-in defaults that apply when no stored row has the key. Example: with no stored
        /// MAX_DISTANCE_FOR_OLD_DRIVER row, GetInt returns 150, and APP_THEME holds
        /// ConfigParamStore.AppThemeConfig as JSON, so AppStyleConfig starts with Style NewUi.
        /// </summary>
        public static void LoadResourceConfig()
        {
            SetQuerySetting(false);
            Add(CreateSetting(ModuleRouteSelect, true, DataType.Bool));
            Add(CreateSetting(RequiredLocation, true, DataType.Bool));
            Add(CreateSetting(FeedbackHotline, ConfigParamStore.FeedbackHotline, DataType.Json));
            Add(CreateSetting(MaxDistanceForOldDriver, 150, DataType.Int));
            Add(CreateSetting(TimeOldBookAndNewBook, 300000, DataType.Int));
            Add(CreateSetting(MaxDistanceForInvite, 150, DataType.Int));
            Add(CreateSetting(CalcEstimate, new CalcEstimate() { Kind = 0, Percent = 0 }, DataType.Json));
            // Enable takes the result of Utils.IsDebug() at load time; CreateSetting then
            // serializes the whole object to JSON.
            Add(CreateSetting(Debug, new DebugConfig() { Sdt = string.Empty, Enable = Utils.IsDebug() }, DataType.Json));
            Add(CreateSetting(AutocompleteAdd, AddressVisibleType.PlaceNameAndAddress, DataType.Int));
            Add(CreateSetting(EnableDstBaLocation, true, DataType.Bool));
            Add(CreateSetting(MaxTimeEnableRating, 2, DataType.Int));
            Add(CreateSetting(AppThemeConfig, ConfigParamStore.AppThemeConfig, DataType.Json));
            Add(CreateSetting(GetBySearchStr, true, DataType.Bool));
            Add(CreateSetting(DomainLimousine, "dcar." + SessionStore.Net.IpAddress, DataType.Json));
        }

        /// <summary>
        /// Decides how a default is stored: null gives a null value, strings and value types (bool,
        /// int, enums such as AddressVisibleType) are kept as they are, and any other object is
        /// serialized to JSON text. Example: new CalcEstimate { Kind = 0, Percent = 0 } becomes its
        /// JSON string, while 150 stays an int.
        /// </summary>
        private static Setting CreateSetting<T>(string keyName, T define, DataType dataType)
        {
            var data = (T)define;
            if (data == null)
            {
                return new Setting(keyName, null, dataType);
            }
            if (typeof(string) != data.GetType() && !data.GetType().IsValueType)
            {
                return new Setting(keyName, JsonConvert.SerializeObject(data), dataType);
            }
            return new Setting(keyName, data, dataType);
        }

        /// <summary>
        /// A missing key and a value that Setting.GetInt cannot convert both give 0, so the result
        /// can't be told apart from a stored zero.
        /// </summary>
        public static int GetInt(string key)
        {
            var settings = Get(key);
            if (settings == null)
                return 0;
            try
            {
                return settings.GetInt();
            }
            catch (Exception e)
            {
                return 0;
            }
        }

        /// <summary>
        /// Same pattern as GetInt but returns def on a missing or unconvertible value; the
        /// fallbacks in GetAccountConfig and GetMenuConfig rely on this giving false.
        /// </summary>
        public static bool GetBoolean(string key, bool def = false)
        {
            var settings = Get(key);
            if (settings == null)
                return def;
            try
            {
                return settings.GetBoolean();
            }
            catch (Exception e)
            {
                return def;
            }
        }

        public float GetFloat(string key)
        {
            var settings = Get(key);
            if (settings == null)
                return 0;
            try
            {
                return settings.GetFloat();
            }
            catch (Exception e)
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns string.Empty rather than null on a missing key or a failed read.
        /// </summary>
        public static string GetString(string key)
        {
            var settings = Get(key);
            if (settings == null)
                return string.Empty;
            try
            {
                return settings.GetString();
            }
            catch (Exception e)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Same as GetString: returns the raw JSON text without parsing it.
        /// </summary>
        public static string GetJson(string key)
        {
            return GetString(key);
        }

        /// <summary>
        /// Resolves a typed object in three steps. It first deserializes the stored value; if the
        /// row is missing, parsing fails (logged) or the result is null, it calls define. If define
        /// is absent or returns null, it tries new T(), and only if that throws does it return
        /// default(T). Example: with no row and no define, a fresh T with its initializer values
        /// comes back, such as DashboardConfig with SliderTime 5.
        /// </summary>
        public static T GetJsonObj<T>(string key, Func<T> define = null) where T : new()
        {
            var settings = Get(key);
            T obj = default(T);
            if (settings != null)
            {
                try
                {
                    // A null Value makes DeserializeObject throw, which the catch logs like bad
                    // JSON; the literal text null deserializes to null and falls through to
                    // define.
                    obj = JsonConvert.DeserializeObject<T>(settings.Value);
                }
                catch (Exception e)
                {
                    Logger.WriteFile($"getJsonObj setting.value: {settings.Value}; Exception = {e}");
                }
            }
            if (obj != null)
            {
                return obj;
            }
            if (define != null)
            {
                var defined = define.Invoke();
                if (defined != null)
                    return defined;
            }
            try
            {
                return new T();
            }
            catch (Exception e)
            {
                Logger.WriteFile($"getJsonObj 2: {e}");
            }
            return default(T);
        }

        /// <summary>
        /// Unlike GetJsonObj there is no fallback: a missing key, bad JSON or a JSON null all give
        /// default(T), which is null for classes.
        /// </summary>
        public static T GetJsonObjNotIns<T>(string key)
        {
            var settings = Get(key);
            T obj = default(T);
            if (settings == null)
                return obj;
            try
            {
                obj = JsonConvert.DeserializeObject<T>(settings.Value);
            }
            catch (Exception e)
            {
                Logger.WriteFile($"GetJsonObjNotIns setting.value: {settings.Value}; Exception = {e}");
            }
            return obj;
        }

        /// <summary>
        /// Returns the cached object when MapJson has one. Otherwise it resolves the object through
        /// GetJsonObj and caches the result, including an object built by define or new T(), so the
        /// fallback runs once per Clear. A null result isn't cached, because AddMapJson skips null.
        /// Callers share one instance, so changing it changes what later callers see.
        /// </summary>
        public static T GetMapJsonObj<T>(string key, Func<T> define = null) where T : new()
        {
            var iConstant = GetMapJson(key);
            if (iConstant != null)
                return (T)iConstant;

            iConstant = GetJsonObj(key, define);
            AddMapJson(key, iConstant);
            return (T)iConstant;
        }

        public static Setting Get(string key)
        {
            return Map.TryGet(key);
        }

        private static object GetMapJson(string key)
        {
            return MapJson.TryGet(key);
        }

        /// <summary>
        /// A null setting or a blank key is dropped silently; otherwise the row is stored in Map
        /// under its key.
        /// </summary>
        public static void Add(Setting setting)
        {
            if (setting == null || string.IsNullOrWhiteSpace(setting.Key)) { return; }
            Map.Put(setting.Key, setting);
        }

        /// <summary>
        /// Writes to storage first through SettingDao.DeleteAndInsert, then puts the row into Map;
        /// for a null setting or blank key it returns null without touching storage.
        /// </summary>
        public static Setting Update(Setting newSetting)
        {
            if (newSetting == null || string.IsNullOrWhiteSpace(newSetting.Key)) { return null; }
            var oldSetting = Get(newSetting.Key);
            newSetting.Id = oldSetting?.Id ?? 0; //To avoid primary key conflict error when update
            SettingDao.DeleteAndInsert(newSetting);
            Add(newSetting);
            return newSetting;
        }

        /// <summary>
        /// Stores value as JSON text. With no existing row, a new Json-typed Setting is created;
        /// otherwise the existing row keeps its Id and DataType and only its Value is replaced.
        /// Either way the row is written through DeleteAndInsert and then put into Map, while any
        /// MapJson entry for the key stays as it was.
        /// </summary>
        public static Setting Update<T>(string key, T value) where T : new()
        {
            if (value == null || string.IsNullOrWhiteSpace(key)) { return null; }
            var oldSetting = Get(key);
            if (oldSetting == null)
            {
                oldSetting = new Setting(key, value.ToJsonString(), DataType.Json);
                SettingDao.DeleteAndInsert(oldSetting);
            }
            else
            {
                oldSetting.Value = value.ToJsonString();
                SettingDao.DeleteAndInsert(oldSetting);
            }
            Add(oldSetting);
            return oldSetting;
        }

        /// <summary>
        /// ToList enumerates the input once; a null or empty sequence does nothing, and items that
        /// Update(Setting) rejects are skipped without error.
        /// </summary>
        public static void Update(IEnumerable<Setting> newSettings)
        {
            var newSettingsResult = newSettings?.ToList();
            if (newSettingsResult == null || newSettingsResult.Count == 0) return;
            foreach (Setting newSetting in newSettingsResult)
            {
                Update(newSetting);
            }
        }

        /// <summary>
        /// Null objects and blank keys are ignored, so MapJson never holds a null.
        /// </summary>
        public static void AddMapJson(string key, object iConstant)
        {
            if (iConstant == null || string.IsNullOrWhiteSpace(key)) { return; }
            MapJson.Put(key, iConstant);
        }

        /// <summary>
        /// Uses GetJsonObj rather than the cached path, so each call deserializes a fresh
        /// AutoSearchType.
        /// </summary>
        public static AutoSearchType GetAutoSearchType()
        {
            return GetJsonObj<AutoSearchType>(AutoSearchType);
        }

        /// <summary>
        /// If AUTO_SEARCH_PNC has no Url, it takes Url and Keys from the cached AUTO_SEARCH_TYPE.
        /// The cached AutoSearchPnc is changed in place, so later calls return the copied values
        /// without reading AUTO_SEARCH_TYPE again.
        /// </summary>
        public static AutoSearchPnc GetAutoSearchPnc()
        {

            var setting = GetMapJsonObj<AutoSearchPnc>(AutoSearchPnc);
            if (string.IsNullOrWhiteSpace(setting.Url))
            {
                var autoSearchType = GetMapJsonObj<AutoSearchType>(ConfigParam.AutoSearchType);
                setting.Url = autoSearchType.Url;
                setting.Keys = autoSearchType.Keys;
            }
            return setting;
        }

        public static AppThemeConfig AppStyleConfig
        {
            get { return GetMapJsonObj<AppThemeConfig>(AppThemeConfig); }
        }

        public static WalletConfig GetWalletConfig()
        {
            return GetMapJsonObj<WalletConfig>(Wallet);
        }

        public static DebugConfig GetDeveloperConfig()
        {
            return GetMapJsonObj<DebugConfig>(Debug);
        }

        public static HttpMethodConfig GetHttpMethodConfig()
        {
            return GetMapJsonObj<HttpMethodConfig>(HttpMethodConfig);
        }

        /// <summary>
        /// Returns string.Empty when KEY_PLACE_SEARCH is unset.
        /// </summary>
        public static string GetKeyPlaceSearch()
        {
            var key = GetString(KeyPlaceSearch);
            return key;
        }

        public static OrderConfig GetOrderTripConfig()
        {
            return GetMapJsonObj<OrderConfig>(OrderConfig);
        }

        public static CarInfoConfig GetCarInfoConfig()
        {
            return GetMapJsonObj<CarInfoConfig>(CarInfoConfig);
        }

        public static BookingPageConfig GetBookingPageConfig()
        {
            return GetMapJsonObj<BookingPageConfig>(BookingConfig);
        }

        public static ConfirmConfig GetConfirmConfig()
        {
            return GetMapJsonObj<ConfirmConfig>(ConfirmConfig);
        }

        public static LanguageConfig GetLanguageConfig()
        {
            return GetMapJsonObj<LanguageConfig>(Language);
        }

        public static ZoomMap GetZoomMap()
        {
            return GetMapJsonObj<ZoomMap>(ZoomMap);
        }

        /// <summary>
        /// When ACCOUNT is missing or can't be parsed, builds an AccountConfig from the separate
        /// Obsolete boolean keys, each false when absent; that object is then cached under ACCOUNT.
        /// </summary>
        public static AccountConfig GetAccountConfig()
        {
            return GetMapJsonObj(AccountConfig, () => new AccountConfig()
            {
                IsSignup = GetBoolean(EnableSignInPage),
                IsRequiredName = GetBoolean(NameRegisterRequired),
                IsRequiredEmail = GetBoolean(EmailRegisterRequired),
                IsRequiredAddress = GetBoolean(AddressRegisterRequired),
                IsReference = GetBoolean(ModuleReferenceCode),
            });
        }

        /// <summary>
        /// Falls back to the account config. Example: with no ACCOUNT_EDIT row, this returns the
        /// very instance cached under ACCOUNT and caches it under ACCOUNT_EDIT too, so both keys
        /// share one object.
        /// </summary>
        public static AccountConfig GetAccountEditConfig()
        {
            return GetMapJsonObj(AccountEditConfig, GetAccountConfig);
        }

        /// <summary>
        /// Goes one step further: a missing ACCOUNT_GRATITUDE falls back to the account-edit
        /// config, which may itself fall back to ACCOUNT.
        /// </summary>
        public static AccountConfig GetGratitudeConfig()
        {
            return GetMapJsonObj(GratitudeConfig, GetAccountEditConfig);
        }

        /// <summary>
        /// Same fallback pattern as GetAccountConfig: when MENU is absent, it reads the Obsolete
        /// MENU_* and MODULE_* flags.
        /// </summary>
        public static MenuConfig GetMenuConfig()
        {
            return GetMapJsonObj(MenuConfig, () => new MenuConfig()
            {
                IsFixedRoute = GetBoolean(MenuFixedRoute),
                IsFixedTruck = GetBoolean(MenuFixedTruck),
                IsFixedContract = GetBoolean(MenuFixedContract),
                IsArticle = GetBoolean(ModuleArticleEnable),
                IsPromotion = GetBoolean(ModuleMenuPromotion),
            });
        }

        /// <summary>
        /// Without a HISTORY row, IsContract mirrors ENABLE_ELECTRIC_CONTRACT and the other fields
        /// keep their defaults.
        /// </summary>
        public static HistoryConfig GetHistoryConfig()
        {
            return GetMapJsonObj(HistoryConfig, () => new HistoryConfig()
            {
                IsContract = GetBoolean(EnableElectricContract),

            });
        }

        public static MemberCardAndBonusPointConfig GetMemberCardAndBonusPointConfig()
        {
            return GetMapJsonObj<MemberCardAndBonusPointConfig>(MenuMemberCardAndBonusPoint);
        }

        public static PaymentManagementConfig GetPaymentManagementConfig()
        {
            return GetMapJsonObj<PaymentManagementConfig>(PaymentManagement);
        }

        public static DashboardConfig GetDashboardConfig()
        {
            return GetMapJsonObj<DashboardConfig>(DashboardConfig);
        }

        public static UrlConfig GetUrlConfig()
        {
            return GetMapJsonObj<UrlConfig>(UrlConfig);
        }

        public static AdvertisementConfig GetAdvertisementConfig()
        {
            return GetMapJsonObj<AdvertisementConfig>(Advertisement);
        }

        public static TaxBillConfig GetTaxBillConfig()
        {
            return GetMapJsonObj<TaxBillConfig>(TaxBill);
        }

        public static ConfirmPickupConfig GetConfirmPickupConfig()
        {
            return GetMapJsonObj<ConfirmPickupConfig>(ConfirmPickup);
        }

        public static AddressConfig GetAddressConfig()
        {
            return GetMapJsonObj<AddressConfig>(AddressConfig);
        }

        public static TrackingConfig GetTrackingConfig()
        {
            return GetMapJsonObj<TrackingConfig>(TrackingConfig);
        }

        public static SurchargeConfig GetSurchargeConfig()
        {
            return GetMapJsonObj<SurchargeConfig>(SurchargeConfig);
        }

        public static RatingConfig GetRatingConfig()
        {
            return GetMapJsonObj<RatingConfig>(RatingConfig);
        }

        public static SearchAddressConfig GetSearchAddressConfig()
        {
            return GetMapJsonObj<SearchAddressConfig>(SearchAddress);
        }

        /// <summary>
        /// Like GetAutoSearchType, this skips the MapJson cache and deserializes on each call.
        /// </summary>
        public static AutoMapKey GetAutoMapKey()
        {
            return GetJsonObj<AutoMapKey>(AutoMapKey);
        }
    }
}
