/*
 * Shows a diagnostic page that lists name/value rows about the app build, network endpoints,
 * gateway use, location and battery state, log folder and, on Android, SDK levels. The list is
 * rebuilt in OnAppearing and bound to the list view. Tapping a row runs that row's Action, if it
 * has one. Some Actions open system settings or the log file list.
 */
namespace Shared.Business.ZDeveloper.AppInformation
{
    using Newtonsoft.Json;
    using Shared.Business.VersionConfig;
    using Shared.Business.Storage;
    using Shared.Business.Storage.Bo;
    using Shared.Business.Storage.Dao;
    using Shared.Core;
    using Shared.Core.Constant;
    using Shared.Core.Dependency;
    using Shared.Core.Extender;
    using Shared.Core.Log;
    using Shared.Core.Setting;
    using Shared.Core.Utilities;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Xamarin.Essentials;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using ZXing;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ApplicationInfo : ContentPage
    {
        /// <summary>
        /// One row of the list. Name is the label, Value is the text shown, and Action is an
        /// optional tap handler that receives the tapped row itself.
        /// </summary>
        public class ApplicationInfoModel
        {
            public string Name 
            {
                get;
                set; 
            }

            public string Value
            {
                get;
                set;
            }

            /// <summary>
            /// Null for rows that only display information. The tap handler in the constructor
            /// skips these rows through the null-conditional call.
            /// </summary>
            public System.Action<ApplicationInfoModel> Action 
            {
                get;
                set;
            }
           
        }

        /// <summary>
        /// The tap handler is attached once here, while the list contents are replaced on every
        /// appearance. Each row's own Action therefore decides what a tap does.
        /// </summary>
        public ApplicationInfo()
        {
            InitializeComponent();

            this.SfListViewName.ItemTapped += (sender, args) =>
            {
                // Taps on non-record items, such as headers or footers, or taps with no data are
                // ignored, so the cast below only sees real rows.
                if(args.ItemData == null || args.ItemType != Syncfusion.ListView.XForms.ItemType.Record)
                {
                    return;
                }

                var item = (ApplicationInfoModel)args.ItemData;
                item.Action?.Invoke(item);
            };
        }

     
        /// <summary>
        /// The rows are rebuilt each time the page appears. After the user returns from a settings
        /// screen opened by a row, values such as GPS or permission state are read again.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Takes the last member of BusinessVersion and shows it as "description(number)". For
            // example, a last member described as "V2" with value 5 shows "V2(5)".
            var lastVersion = EnumExtender.Last<BusinessVersion>();

            // Uses the stored GateWay1 host's HttpDomain. If no host is stored or its domain is
            // null, the fixed fallback address is shown instead.
            var gateway1 = HostRealmDao.GetHost(HostRealmKey.GateWay1)?.HttpDomain ?? "http://releasegw1.example";

            // Row order here is the display order. Asynchronous checks are read through Result, so
            // every value is already text when the list is bound. If AppsFlyer is null, its row
            // shows just "()".
            var list = new List<ApplicationInfoModel>()
            {
                new ApplicationInfoModel(){
                    Name = "Loại ứng dụng",
                    Value = "Taxi"
                },
                new ApplicationInfoModel(){
                    Name = "Application Version",
                    Value = VersionTracking.CurrentVersion
                },
                new ApplicationInfoModel(){
                    Name = "Application Build Number",
                    Value = VersionTracking.CurrentBuild
                },
                new ApplicationInfoModel(){
                    Name = "App Business Version",
                    Value = string.Format("{0}({1})", lastVersion.GetDescription(), (int)lastVersion)
                },
                new ApplicationInfoModel(){
                    Name = "IP TCP",
                    Value = SessionStore.Net.IpAddress + ":" + SessionStore.Net.Port
                },
                new ApplicationInfoModel(){
                    Name = "IP Http",
                    Value = SessionStore.Net.Http
                },
                new ApplicationInfoModel(){
                    Name = "Quản trị",
                    Value = SessionStore.Net.Admin
                },
                new ApplicationInfoModel(){
                    Name = "Gateway",
                    Value = gateway1
                },
                new ApplicationInfoModel(){
                    Name = "Sử dụng GateWay",
                    Value = SessionStore.Option.IsBaGateWay ? "Có" : "Không"
                },
                new ApplicationInfoModel(){
                    Name = "Application Name",
                    Value = AppInfo.Name
                },
                new ApplicationInfoModel(){
                    Name = "Package Name/Application",
                    Value = AppInfo.PackageName
                },
                new ApplicationInfoModel(){
                    Name = "Appsflyer Key",
                    Value = $"{CoreStore.Current.AppsFlyer?.Key}({CoreStore.Current.AppsFlyer?.State})"
                },
                new ApplicationInfoModel(){
                    Name = "Enable Location",
                    Value = Shared.Core.JLocation.FuseLocationService.EnableGps().Result.ToString(),
                    Action = new System.Action<ApplicationInfoModel>((model) => {
                        // Both location rows open the same settings screen. On return, OnAppearing
                        // refreshes the shown values.
                        Shared.Core.JLocation.FuseLocationService.OpenLocationSettings();
                    })

                },
                new ApplicationInfoModel(){
                    Name = "Permission Location",
                    Value = Shared.Core.JLocation.FuseLocationService.Current.IsAccessFineLocationPermission().Result.ToString(),
                    Action = new System.Action<ApplicationInfoModel>((model) => {
                        Shared.Core.JLocation.FuseLocationService.OpenLocationSettings();
                    })
                },
                new ApplicationInfoModel(){
                    Name = "Location Accuracy Type (Gps, Wifi, 3G)",
                    Value = Shared.Core.JLocation.FuseLocationService.Current.GetLocationMode() == LocationMode.None ? "Không hỗ trợ" : Shared.Core.JLocation.FuseLocationService.Current.GetLocationMode().ToString()

                },
                new ApplicationInfoModel(){
                    Name = "Battery Saver",
                    Value = Battery.EnergySaverStatus.ToString()

                },
                new ApplicationInfoModel(){
                    Name = "Permission Do Not Disturb",
                    Value = Shared.Core.Dependency.VolumeManager.Current.IsPermissionDoNotDisturbMode().ToString(),
                    Action = new System.Action<ApplicationInfoModel>((model) => {
                        // Opens the system page where the Do Not Disturb permission is granted.
                        // The row's value is re-read the next time the page appears.
                        Shared.Core.Dependency.VolumeManager.Current.OpenDoNotDisturbSettingPermission();
                    })
                },
                new ApplicationInfoModel(){
                    Name = "Xem Logfile",
                    Value = System.IO.Path.GetDirectoryName(Logger.GetFilePath()),
                    Action = new System.Action<ApplicationInfoModel>((model) => {
                        // Pushes onto this page's navigation stack. The row's Value shows only the
                        // directory of the current log file, not the file itself.
                        this.Navigation.PushAsync(new LogFileListView());
                    })
                }
            };


            // SDK levels are appended only on Android, so they always appear after the common
            // rows.
            if (Utils.Android)
            {
                list.AddRange(new List<ApplicationInfoModel>(){
                    new ApplicationInfoModel()
                    {
                        Name = "TargetSdkVersion",
                        Value = NativeHelperService.TargetSdkVersion.ToString()
                    },
                    new ApplicationInfoModel()
                    {
                        Name = "BuildSdkVersion",
                        Value = NativeHelperService.BuildSdkVersion.ToString()
                    },
                });
            }

            // Replaces the whole source on each appearance rather than updating the existing rows.
            this.SfListViewName.ItemsSource = list;
        }
    }
}
