/*
 * Builds a developer menu page whose list view holds label/action pairs; tapping a record row runs
 * the paired action, which mostly pushes a diagnostic page onto this page's navigation stack. Two
 * header controls sit beside the list: one opens a radio popup to pick the connection environment
 * stored in SharedCache, and the other flips the tester flag held by DevStatusShared. The theme
 * and gateway submenus are built as ZListPage instances each time their entry is tapped, so their
 * contents reflect storage at that moment. Choosing a different environment, theme or gateway
 * writes the new value to storage first and then restarts the app; the environment and gateway
 * paths also return to the root page and empty the user and version-data tables before restarting.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Shared.Business.Components.Home.Main;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Preference;
using Shared.Business.ZDeveloper.AppInformation;
using Shared.Business.ZDeveloper.Http;
using Shared.Business.ZDeveloper.RealData;
using Shared.Business.ZDeveloper.Storage;
using Shared.Business.ZDeveloper.UI;
using Shared.Business.ZDeveloper.ZUtils;
using Shared.Core.Extender;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.ZDeveloper
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using Connect.Constant;
    using Shared.Business.Storage.Dao;
    using Utilities;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    // ReSharper disable once InconsistentNaming
    public partial class DeveloperPage : ContentPage
    {
        /// <summary>
        /// Static, so every reader sees the view model from the most recently constructed
        /// DeveloperPage; the constructor assigns it unconditionally, so building the page without
        /// an argument sets it to null.
        /// </summary>
        public static BookingPageViewModel BookingPageViewModel { get; set; }

        public DeveloperPage(BookingPageViewModel viewModel = null)
        {
            BookingPageViewModel = viewModel;
            // Must run before the list view and the two header icons are used below, because those
            // XAML-named elements are only assigned once the markup has been loaded here.
            InitializeComponent();

            // Item1 is the visible label and Item2 the action run on tap; the order of this list
            // is the order of the menu.
            SfListViewName.ItemsSource = new List<Tuple<string, Action>>
            {
                new Tuple<string, Action>("Thông tin thiết bị", () =>
                {
                    this.Navigation.PushAsync(new DeviceInfoView());
                }),
                new Tuple<string, Action>("Thông tin ứng dụng", () =>
                {
                    this.Navigation.PushAsync(new ApplicationInfo());
                }),
                new Tuple<string, Action>("Thông tin phiên bản hệ thống", () =>
                {
                    this.Navigation.PushAsync(new ZVersionSystemPage());
                }),
                new Tuple<string, Action>("Lịch sử build ứng dụng", () =>
                {
                    this.Navigation.PushAsync(new VersionTrackingView());
                }),
                new Tuple<string, Action>("Kiểm tra dữ liệu database", () =>
                {
                    this.Navigation.PushAsync(new DatabaseView());
                }),
                
                new Tuple<string, Action>("Dữ liệu lưu trữ trong Shared", () =>
                {
                    this.Navigation.PushAsync(new ZSharedCachePage());
                }),
                new Tuple<string, Action>("Thông tin trong Param Store", async () =>
                {
                    // The async lambda is stored as a plain Action, so the tap handler's Invoke
                    // returns at the first await and does not wait for the push; the parameter
                    // dictionary is read at tap time, not when the menu is built.
                    await Navigation.PushAsync(new ZRealDataDetail("Thông tin Param", ParameterStore.GetDictStore()));
                }),
                new Tuple<string, Action>("Kiểm tra dữ liệu realtime", () =>
                {
                    this.Navigation.PushAsync(new ZRealData());
                }),
                
                new Tuple<string, Action>("Chức năng tiện ích", () =>
                {
                    this.Navigation.PushAsync(new TestUtils());
                }),
                
                new Tuple<string, Action>("Kiểm tra thông số cấu hình", () =>
                {
                    this.Navigation.PushAsync(new ConfigParamView());
                }),                new Tuple<string, Action>("Kiểm tra giao diện theo api", () =>
                {
                    this.Navigation.PushAsync(new ZApiUtils());
                }),
                new Tuple<string, Action>("Kiểm tra giao diện", () =>
                {
                    this.Navigation.PushAsync(new TestUi());
                }),
                new Tuple<string, Action>("Đổi Gateway", () =>
                {
                    // Both submenus are created again on every tap, so the gateway entry marked
                    // selected and the theme list reflect stored values at the moment of the tap.
                    this.Navigation.PushAsync(CreateGateWayMenu());
                }),
                new Tuple<string, Action>("Giao diện theo Theme các hãng", () =>
                {
                    this.Navigation.PushAsync(CreateThemeMenu());
                })
            };

            // Handles taps for the whole list; the cast below relies on every record item being a
            // Tuple<string, Action> from the list above.
            SfListViewName.ItemTapped += (sender, args) =>
            {
                // Rows that are not records, and rows without data, are ignored so the cast never
                // sees anything other than a menu pair; a pair whose action is null is tolerated
                // by the null-conditional Invoke.
                if (args.ItemData == null || args.ItemType != ItemType.Record)
                {
                    return;
                }

                ((Tuple<string, Action>) args.ItemData).Item2?.Invoke();
            };

            // Initialises both header icons from persisted state so the page opens showing the
            // current environment and tester flag.
            SetUseServerTest(Business.Storage.Preference.SharedCache.ConnectionEnv);
            SetUseTester(new DevStatusShared().IsTester);
        }

        private void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            // Captured once so exactly the radio item matching the stored environment starts
            // checked; if the stored value is none of the four listed, none is checked.
            var c = Business.Storage.Preference.SharedCache.ConnectionEnv;
            // Four choices, one per listed ConnectionEnvType value; the backdrop does not close
            // the popup, so the user must choose or dismiss it explicitly.
            Business.Popups.RadioListPopup.Show(new Business.Popups.RadioListParams<ConnectionEnvType>
            {
                Title = "Chọn hệ thống kiểm thử",
                DataSource = new ObservableCollection<Business.Popups.RadioListItem<ConnectionEnvType>>
                {
                    new Business.Popups.RadioListItem<ConnectionEnvType>
                    {
                        Model =ConnectionEnvType.Owner, Name = $"{ConnectionEnvType.Owner} - Chạy thật",
                        Checked = c == ConnectionEnvType.Owner
                    },
                    new Business.Popups.RadioListItem<ConnectionEnvType>
                    {
                        Model =ConnectionEnvType.OwnerBackup,
                        Name = $"{ConnectionEnvType.OwnerBackup} - Hệ thống dự phòng",
                        Checked = c == ConnectionEnvType.OwnerBackup
                    },
                    new Business.Popups.RadioListItem<ConnectionEnvType>
                    {
                        Model =ConnectionEnvType.DevQa,
                        Name = $"{ConnectionEnvType.DevQa} - Dev, QA thử nghiệm",
                        Checked = c == ConnectionEnvType.DevQa
                    },
                    new Business.Popups.RadioListItem<ConnectionEnvType>
                    {
                        Model =ConnectionEnvType.Customer,
                        Name = $"{ConnectionEnvType.Customer} - Khách hàng thử nghiệm",
                        Checked = c == ConnectionEnvType.Customer
                    }
                },
                CloseWhenBackgroundIsClicked = false,
                ItemClick = item =>
                {
                    // Compares against the stored value read at click time rather than the
                    // captured c; picking the environment already in use returns without showing
                    // the confirmation, so no restart happens.
                    if (item.Model == Business.Storage.Preference.SharedCache.ConnectionEnv)
                    {
                        return;
                    }

                    // Storage is only changed inside the accept action, so dismissing this dialog
                    // leaves the current environment untouched.
                    Core.Dialog.PairDialog.Get()
                        .SetCloseWhenBackgroundIsClicked(false)
                        .SetMessage("Bạn chọn hệ thống: \"" + item.Name +
                                    "\"\nYêu cầu khởi động lại ứng dụng để áp dụng thay đổi này.")
                        .SetAcceptLabel(Core.Resources.Strings.BtnRestart)
                        .SetAcceptAction(async popup =>
                        {
                            // Order matters: the new environment is persisted first so it survives
                            // the restart, the header label is updated, the stack is popped to
                            // root, then the user and version-data tables are emptied before
                            // UiUtils.RestartApp; the gateway handlers use the same sequence but
                            // end with PageMap.RestartApp.
                            Business.Storage.Preference.SharedCache.ConnectionEnv = item.Model;
                            SetUseServerTest(item.Model);
                            await PageMap.GoToRootAsync();
                            UserDao.DeleteAll();
                            VersionDataDao.DeleteAll();
                            UiUtils.RestartApp();
                        }).ShowAsync();
                }
            });
        }

        private void SetUseServerTest(ConnectionEnvType pServerTest)
        {
            // Shows the enum member name, so DevQa is displayed as "DevQa".
            UserServerTestIcon.Text = pServerTest.ToString();
        }

        private void Tester_OnTapped(object sender, EventArgs e)
        {
            // A new DevStatusShared is created on each tap; the flag is inverted and read back
            // through the same instance, so the icon shows whatever IsTester returns after the
            // write.
            DevStatusShared devShared = new DevStatusShared();
            devShared.IsTester = !devShared.IsTester;
            SetUseTester(devShared.IsTester);
        }

        private void SetUseTester(bool pTester)
        {
            // On: solid icon font in the primary colour; off: light icon font in dim gray; each
            // branch sets font, glyph and colour together so no property is left over from the
            // other state.
            if (pTester)
            {
                UserTesterIcon.FontFamily = Core.Resources.FontFamilyCore.FontAwesome5Solid;
                UserTesterIcon.Text = "\uF14A";
                UserTesterIcon.TextColor = Core.Resources.Colors.Primary;
            }
            else
            {
                UserTesterIcon.FontFamily = Core.Resources.FontFamilyCore.FontAwesome5ProLight;
                UserTesterIcon.Text = "\uF0C8";
                UserTesterIcon.TextColor = Color.DimGray;
            }
        }

        private ZListPage CreateThemeMenu()
        {
            // Shared by every theme entry: it fetches the APP_THEME setting, sets the chosen theme
            // on AppStyleConfig, serialises that config to JSON into the setting's Value, replaces
            // the stored row through DeleteAndInsert, then restarts so the theme is applied at
            // start-up.
            var onActionThemeConfig = new Action<Config.ThemeConfig>(theme =>
            {
                var configStyleSetting = Config.ConfigParam.Get("APP_THEME");
                var appStyleConfig = Config.ConfigParam.AppStyleConfig;
                appStyleConfig.Style = theme;
                configStyleSetting.Value = appStyleConfig.ToJsonString();
                SettingDao.DeleteAndInsert(configStyleSetting);
                PageMap.RestartApp();
            });

            // Each Description joins the ThemeConfig member name with a number written as a
            // literal in the string, not derived from the enum here; the first entry, for example,
            // renders as "CalroDexTaxi - 2048".
            return new ZListPage().LoadHasSearch(new ZListPageParam
            {
                DataSource = new List<ZListModel<object>>
                {
                    new ZListModel<object>
                    {
                        // Tapped ignores its model argument; each entry only passes its own
                        // ThemeConfig value to the shared action.
                        Title = "Taxi Long Biên",
                        Description = $"{Config.ThemeConfig.CalroDexTaxi} - {2048}",
                        Tapped = model => { onActionThemeConfig(Config.ThemeConfig.CalroDexTaxi); }
                    },
                    new ZListModel<object>
                    {
                        Title = "Taxi Long Biên  Dashboard",
                        Description = $"{Config.ThemeConfig.FenveRen} - {2050}",
                        Tapped = model => { onActionThemeConfig(Config.ThemeConfig.FenveRen); }
                    },
                    new ZListModel<object>
                    {
                        Title = "Taxi G7 phiên bản 3",
                        Description = $"{Config.ThemeConfig.TeldaVioV3} - {1024}",
                        Tapped = model => { onActionThemeConfig(Config.ThemeConfig.TeldaVioV3); }
                    },
                    new ZListModel<object>
                    {
                        Title = "Taxi G7 phiên bản 2",
                        Description = $"{Config.ThemeConfig.TeldaVioV2} - {512}",
                        Tapped = model => { onActionThemeConfig(Config.ThemeConfig.TeldaVioV2); }
                    },
                    new ZListModel<object>
                    {
                        Title = "Taxi G7 phiên bản 1",
                        Description = $"{Config.ThemeConfig.TeldaVio} - {256}",
                        Tapped = model => { onActionThemeConfig(Config.ThemeConfig.TeldaVio); }
                    },
                    new ZListModel<object>
                    {
                        Title = "Taxi 123 - Giao diện mới",
                        Description = $"{Config.ThemeConfig.SolsazaNewUi} - {129}",
                        Tapped = model => { onActionThemeConfig(Config.ThemeConfig.SolsazaNewUi); }
                    },
                    new ZListModel<object>
                    {
                        Title = "Taxi 123",
                        Description = $"{Config.ThemeConfig.Solsaza} - {128}",
                        Tapped = model => { onActionThemeConfig(Config.ThemeConfig.Solsaza); }
                    },
                    new ZListModel<object>
                    {
                        Title = "Taxi Xuân Thành - Giao diện mới",
                        Description = $"{Config.ThemeConfig.CynoVanNew} - {65}",
                        Tapped = model => { onActionThemeConfig(Config.ThemeConfig.CynoVanNew); }
                    },
                    new ZListModel<object>
                    {
                        Title = "Taxi Xuân Thành",
                        Description = $"{Config.ThemeConfig.CynoVan} - {64}",
                        Tapped = model => { onActionThemeConfig(Config.ThemeConfig.CynoVan); }
                    },
                    new ZListModel<object>
                    {
                        Title = "WeldeMex",
                        Description = $"{Config.ThemeConfig.WeldeMex} - {32}",
                        Tapped = model => { onActionThemeConfig(Config.ThemeConfig.WeldeMex); }
                    },
                    new ZListModel<object>
                    {
                        Title = "WeldeMex Dashboard",
                        Description = $"{Config.ThemeConfig.WeldeMexDashboard} - {34}",
                        Tapped = model => { onActionThemeConfig(Config.ThemeConfig.WeldeMexDashboard); }
                    },
                    new ZListModel<object>
                    {
                        Title = "JalbeTor 2023 New",
                        Description = $"{Config.ThemeConfig.JalbeTorOrJalbeTor2025New} - {41}",
                        Tapped = model => { onActionThemeConfig(Config.ThemeConfig.JalbeTorOrJalbeTor2025New); }
                    },
                    new ZListModel<object>
                    {
                        Title = "JalbeTorOrWeldeMex Dashboard",
                        Description = $"{Config.ThemeConfig.JalbeTorOrWeldeMexDashboard} - {42}",
                        Tapped = model => { onActionThemeConfig(Config.ThemeConfig.JalbeTorOrWeldeMexDashboard); }
                    },
                    new ZListModel<object>
                    {
                        Title = "JalbeTorOrJalbeTor2025DashboardNew",
                        Description = $"{Config.ThemeConfig.JalbeTorOrJalbeTor2025DashboardNew} - {43}",
                        Tapped = model => { onActionThemeConfig(Config.ThemeConfig.JalbeTorOrJalbeTor2025DashboardNew); }
                    },
                    new ZListModel<object>
                    {
                        Title = "GalteTix Dashboard",
                        Description = $"{Config.ThemeConfig.GalteTixDashboard} - {18}",
                        Tapped = model => { onActionThemeConfig(Config.ThemeConfig.GalteTixDashboard); }
                    },
                    new ZListModel<object>
                    {
                        Title = "Theme Dashboard - Chung cho các hãng",
                        Description = $"{Config.ThemeConfig.Dashboard} - {2}",
                        Tapped = model => { onActionThemeConfig(Config.ThemeConfig.Dashboard); }
                    },
                    new ZListModel<object>
                    {
                        Title = "Đặt xe - Chung cho các hãng",
                        Description = $"{Config.ThemeConfig.NewUi} - {1}",
                        Tapped = model => { onActionThemeConfig(Config.ThemeConfig.NewUi); }
                    }
                }
            });
        }

        private ZListPage CreateGateWayMenu()
        {
            // Both entries set IsAutoBack to false, and their taps use this DeveloperPage's
            // Navigation, so the next page is pushed on top of the gateway list.
            return new ZListPage().LoadHasSearch(new ZListPageParam
            {
                Title = "Danh sách chức năng gateway",
                DataSource = new List<ZListModel<object>>
                {
                    new ZListModel<object>
                    {
                        Title = "Đổi domain",
                        Description = $"Chọn domain hãng khác để kiểm tra trên cùng 1 ứng dụng",
                        Tapped = model => { Navigation.PushAsync(new Domain.ZDomainConfigPage()); },
                        IsAutoBack = false
                    },
                    new ZListModel<object>
                    {
                        Title = "Đổi gateway system",
                        Description = $"Mục đích để kiểm tra gateway",
                        Tapped = model => { Navigation.PushAsync(CreateGateWayDomain()); },
                        IsAutoBack = false
                    }
                }
            });
        }

        private ZListPage CreateGateWayDomain()
        {
            // Read once when the list is built; the null-conditional access means a missing host
            // record gives a null domain, so neither entry below is marked selected.
            string domain = HostRealmDao.GetHost(HostRealmKey.GateWay1)?.HttpDomain;
            return new ZListPage().LoadHasSearch(new ZListPageParam
            {
                Title = "Đổi gateway system",
                DataSource = new List<ZListModel<object>>
                {
                    new ZListModel<object>
                    {
                        // Tapping the entry already marked selected only shows a toast; otherwise
                        // the host record is written, the stack is popped to root, user and
                        // version data are emptied and the app restarts.
                        Title = "Live gateway",
                        Description = $"http://gateway1.example",
                        Tapped = async model =>
                        {
                            if (model.IsSelected)
                            {
                                Core.Dialog.Toast.Show("Gateway này đang được lựa chọn",
                                    Core.Constant.ToastDuration.Short);
                                return;
                            }

                            // HttpDomain comes from model.Description, so the displayed text is
                            // the stored domain and must stay identical to the literal used in
                            // this entry's IsSelected comparison.
                            HostRealmDao.Insert(new Data.RealmEntity.HostRealm()
                            {
                                Key = 3,
                                CompanyName = "Gateway1Domain",
                                CompanyId = 0,
                                HttpDomain = model.Description
                            });

                            // Navigation back to root is awaited before the tables are emptied and
                            // the restart is requested.
                            await PageMap.GoToRootAsync();
                            UserDao.DeleteAll();
                            VersionDataDao.DeleteAll();
                            PageMap.RestartApp();
                        },
                        IsAutoBack = false,
                        IsSelected = domain == "http://gateway1.example"
                    },
                    new ZListModel<object>
                    {
                        Title = "Backup gateway",
                        Description = $"http://gateway2.example",
                        Tapped = async model =>
                        {
                            // Mirrors the live entry; only the Description and the IsSelected
                            // literal differ, and both entries write Key 3 with the same
                            // CompanyName, so either choice targets the same record key.
                            if (model.IsSelected)
                            {
                                Core.Dialog.Toast.Show("Gateway này đang được lựa chọn",
                                    Core.Constant.ToastDuration.Short);
                                return;
                            }

                            HostRealmDao.Insert(new Data.RealmEntity.HostRealm()
                            {
                                Key = 3,
                                CompanyName = "Gateway1Domain",
                                CompanyId = 0,
                                HttpDomain = model.Description
                            });

                            // Same teardown order as the live entry: return to root, delete users
                            // and version data, then restart.
                            await PageMap.GoToRootAsync();
                            UserDao.DeleteAll();
                            VersionDataDao.DeleteAll();
                            PageMap.RestartApp();
                        },
                        IsAutoBack = false,
                        IsSelected = domain == "http://gateway2.example"
                    }
                }
            });
        }
    }
}
