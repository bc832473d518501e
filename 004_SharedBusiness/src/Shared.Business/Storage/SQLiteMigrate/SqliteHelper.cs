/*
 * Imports a user account once into the current user store through UserDao, from an existing
 * on-device store: a SQLite database or an Android preferences file. Migrate picks the G7 variant
 * when the session option is set and the React Native variant otherwise. Both run only on the
 * first launch ever and choose a platform-specific source. The React Native path reads the first
 * row of a SQLite user table and then drops that table; the G7 path reads a JSON profile and marks
 * it synced. Errors while reading and importing are logged instead of thrown, so startup goes on
 * without a migrated user.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Shared.Business.Resources;
using Shared.Business.Storage.Dao;
using Shared.Core.Dependency;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.Utilities;
using SQLite;
using Xamarin.Essentials;
using Country = Shared.Business.Storage.Bo.Country;
using User = Shared.Business.Storage.Bo.User;

namespace Shared.Business.Storage.SQLiteMigrate
{
    public static class SqLiteHelper
    {
        public static void Migrate()
        {
            // The two variants exclude each other: the G7 check comes first and returns, so the
            // React Native import never runs for G7.
            if (SessionStore.Option.IsTaxiG7)
            {
                new MigrateG7Zalmerex().Migrate();
                return;
            }
            
            new MigrateReactNative().Migrate();
        }

        class MigrateReactNative
        {
            private string DatabaseName => "react-taxi.db";
            
            /// <summary>
            /// Virtual so the G7 subclass can replace the gating; this version needs both a first
            /// launch and a React Native build before it touches any file.
            /// </summary>
            public virtual void Migrate()
            {
                // VersionTracking reports a first launch only for the first run after install, so
                // later launches skip the import even if it failed.
                if (!VersionTracking.IsFirstLaunchEver)
                {
                    return;
                }
                
                if (!Constants.IsReactNativeVersion)
                {
                    return;
                }
                
                if (Utils.iOS)
                {
                    MigrateiOS();
                    return;
                }
                
                MigrateAndroid();
            }
            
            protected virtual void MigrateiOS()
            {
                // Builds a Library/LocalDatabase path one level above the public external folder.
                // Existence is not checked here; failures while opening or querying are caught
                // inside UpdateUser.
                var filePath = Path.Combine(FileSystemService.Current.PublicExternalFolder, "..", "Library",
                    "LocalDatabase", DatabaseName);
                
                UpdateUser(filePath);
            }
            
            protected virtual void MigrateAndroid()
            {
                // Debug builds read the database from a package-named folder under public external
                // storage; release builds ask the native helper for the database path.
                var filePath = Utils.IsDebug()
                    ? Path.Combine(FileSystemService.Current.PublicExternalFolder, AppInfo.PackageName, DatabaseName)
                    : NativeHelperService.Current.GetDatabasePath(DatabaseName);
                
                // A missing file is logged and the import is skipped.
                if (!File.Exists(filePath))
                {
                    Logger.Debug("MigrateAndroid = ", $"{filePath} không tồn tại");
                    return;
                }
                
                UpdateUser(filePath);
            }
            
            private static void UpdateUser(string path)
            {
                try
                {
                    var connection = new SQLiteConnection(path);
                    // Only the first row is migrated. sqlite-net fills UserTable by matching
                    // property names to column names.
                    var tableUser = connection.Table<UserTable>().FirstOrDefault();
                    // An empty table leaves nothing to import, and the table is kept.
                    if (tableUser == null)
                    {
                        return;
                    }
                
                    Country country;
                    // Missing or malformed naCode JSON does not stop the import; the user gets the
                    // default country instead.
                    try
                    {
                        country = JsonConvert.DeserializeObject<Country>(tableUser.naCode);
                    }
                    catch (Exception ex)
                    {
                        country = Country.GetDefaultCountry();
                        Logger.Debug("UpdateUser naCode exception = ", ex);
                    }
                    
                    // Integer flags become booleans with > 0, so 1 gives true and 0 gives false.
                    // State marks the record as coming from the React Native import. userId and
                    // create_date are not copied, and CreateTime is the current time in
                    // milliseconds.
                    UserDao.Insert(new User
                    {
                        CreateTime = System.DateTime.Now.CurrentMillis(),
                        Phone = tableUser.phone,
                        MyRefId = tableUser.refId,
                        ClientId = tableUser.clientId,
                        LiftBanTime = tableUser.lift_ban_time,
                        Password = tableUser.password,
                        RefIdTemp = tableUser.ref_id_temp,
                        NaCode = country,
                        IsActive = tableUser.is_active > 0,
                        IsCheckRule = tableUser.is_check_rule > 0,
                        ProfileImageLocal = tableUser.profile_image_local,
                        Uuid = tableUser.uuid,
                        Email = tableUser.new_email,
                        Name = tableUser.new_name,
                        State = (int) User.StatusLogin.REACT_NATIVE
                    });
                    // The table is dropped only after the insert succeeds; if Insert throws, this
                    // line is skipped and the old table stays.
                    connection.DropTable<UserTable>();
                    connection.Close();
                }
                catch (Exception e)
                {
                    Logger.Debug("UpdateUser = ", e.ToString());
                }
               
            }

            /// <summary>
            /// Mirror of the existing user table: property names must match its column names for
            /// sqlite-net to fill them, and userId is the key.
            /// </summary>
            class UserTable
            {
                [PrimaryKey] public int userId { get; set; }
                public string phone { get; set; }
                public string new_email { get; set; }
                public string new_name { get; set; }
                public string clientId { get; set; }
                public string naCode { get; set; }
                /// <summary>
                /// Read as an int and copied unchanged into LiftBanTime.
                /// </summary>
                public int lift_ban_time { get; set; }
                public string password { get; set; }
                public string refId { get; set; }
                public string ref_id_temp { get; set; }
                public int is_active { get; set; }
                public string create_date { get; set; }
                public string uuid { get; set; }
                public int is_check_rule { get; set; }
                public string profile_image_local { get; set; }
            }
        }
        
        class MigrateG7Zalmerex : MigrateReactNative
        {
            protected string DatabaseName => "Zalmerex_mvp.db";
            
            /// <summary>
            /// Same first-launch gate as the base but without the React Native build check, because
            /// this variant is chosen by the session option alone.
            /// </summary>
            public override void Migrate()
            {
                if (!VersionTracking.IsFirstLaunchEver)
                {
                    return;
                }
                
                if (Utils.iOS)
                {
                    MigrateiOS();
                    return;
                }
               
                MigrateAndroid();
            }
            
            /// <summary>
            /// The profile lives in a separately named Android preferences file, which is passed as
            /// the sharedName argument to Preferences.Get and Set.
            /// </summary>
            private const string PrefFileName = "android_zalmerex_pref_file";
            private const string PrefKeyUserProfile = "PREF_KEY_USER_PROFILE";

            protected override void MigrateAndroid()
            {
                try
                {
                    // Stays null if reading or parsing throws; the phone check below then ends the
                    // import.
                    UserProfile profile = null;
                    try
                    {
                        var profileStr =
                            Preferences.Get(PrefKeyUserProfile, string.Empty, PrefFileName);

                        Logger.WriteFile($"MigrateG7Zalmerex PrefKeyUserProfile = {profileStr}");
                        // With nothing stored there is no account to bring over.
                        if (string.IsNullOrWhiteSpace(profileStr))
                        {
                            return;
                        }

                        profile = JsonConvert.DeserializeObject<UserProfile>(profileStr);
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteFile("MigrateAndroid UserProfile Exception = ", ex.Message);
                    }


                    // Skips a profile with no phone and one already marked isSync, so each stored
                    // profile is imported at most once.
                    if (string.IsNullOrWhiteSpace(profile?.phone) || profile.isSync)
                    {
                        Logger.Debug("Số điện thoại không tồn tại");
                        return;
                    }

                    // MyRefId and RefIdTemp both take invite_code, and Email takes tmp_email
                    // rather than email. The country is always the default because the profile has
                    // no country field.
                    UserDao.Insert(new User
                    {
                        CreateTime = System.DateTime.Now.CurrentMillis(),
                        Phone = profile.phone,
                        MyRefId = profile.invite_code,
                        RefIdTemp = profile.invite_code,
                        NaCode = Country.GetDefaultCountry(),
                        ProfileImageLocal = profile.avatar,
                        Uuid = profile.uid,
                        Email = profile.tmp_email,
                        Name = profile.name,
                        State = (int)User.StatusLogin.ZALMEREX_ANDROID
                    });

                    // The profile is written back with isSync set only after a successful insert,
                    // so the check above rejects it on any later run.
                    profile.isSync = true;
                    Preferences.Set(PrefKeyUserProfile, JsonConvert.SerializeObject(profile), PrefFileName);
                }
                catch (Exception e)
                {
                    Logger.WriteFile($"MigrateG7Zalmerex MigrateAndroid Exception ={e.Message}");
                }
            }
            
            /// <summary>
            /// Left empty, so a G7 build on iOS imports nothing.
            /// </summary>
            protected override void MigrateiOS()
            {
            }

            /// <summary>
            /// JSON shape of the stored Android profile; avatar has no JsonProperty and relies on
            /// Newtonsoft's default name matching.
            /// </summary>
            class UserProfile
            {
                public string avatar { get; set; }
                [JsonProperty("booking_total")] public int booking_total { get; set; }
                [JsonProperty("created_at")] public long created_at { get; set; }
                [JsonProperty("distance_total")] public float distance_total { get; set; }
                [JsonProperty("email")] public string email { get; set; }
                [JsonProperty("email_validate")] public bool email_validate { get; set; }
                [JsonProperty("invite_code")] public string invite_code { get; set; }
                [JsonProperty("name")] public string name { get; set; }
                [JsonProperty("phone")] public string phone { get; set; }
                [JsonProperty("rating")] public float rating { get; set; }
                [JsonProperty("status")] public string status { get; set; }
                [JsonProperty("tmp_email")] public string tmp_email { get; set; }
                [JsonProperty("uid")] public string uid { get; set; }
                [JsonProperty("updated_at")] public long updated_at { get; set; }
                [JsonProperty("isSync")] public bool isSync { get; set; }
            }
        }
    }
}
