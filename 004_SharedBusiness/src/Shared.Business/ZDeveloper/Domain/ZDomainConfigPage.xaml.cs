/*
 * Lists the partner companies returned by a gateway call and lets a developer point the app at one
 * of them or return to the default domain. OnAppearing picks the test or regular request by the
 * stored connection environment, and each reply becomes a name-sorted list of view models kept in
 * _dataSource. Tapping a row stores that company's platform package as the app id, while the reset
 * handler clears it and re-registers the minor domain from the major one. Both paths then go to
 * the root page, delete user and version data and restart the app.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Business.Storage.Preference;
using Shared.Connect.Constant;
using Shared.Core;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.ZDeveloper.Domain {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ZDomainConfigPage : ContentPage {
        /// <summary>
        /// Full, unfiltered result of the last company load; the search handler filters from it and
        /// restores it when the search box is emptied. It stays null until a load completes.
        /// </summary>
        private List<ItemViewModel> _dataSource;

        private partial class ItemViewModel
        {
            public string Name { get; set; }
            public string  Tcp { get; set; }
            public bool IsActive { get; set; }
            public string WebDomain { get; set; }
            public string HttpDomain { get; set; }
            public string Package { get; set; }
            public GateWayPartnerCompany Company { get; set; }
        }

        /// <summary>
        /// Header labels show the domain and app id the app is using now, so they can be compared
        /// with the rows.
        /// </summary>
        public ZDomainConfigPage() {
            InitializeComponent();
            SfListViewName.ItemTapped += (sender, args) => {
                // Only record rows carry an ItemViewModel; taps on other row kinds or with no data
                // are ignored before the cast.
                if (args.ItemData == null || args.ItemType != Syncfusion.ListView.XForms.ItemType.Record) return;
                var item = (ItemViewModel) args.ItemData;
                SetDomain(item);
            };

            this.ApplicationName.Text = Shared.Core.Resources.Strings.AppName;
            this.Tcp.Text = $"Tcp: {SessionStore.Net.MajorDomain.IpAddress}:{SessionStore.Net.MajorDomain.Port}";
            HttpDomain.Text = $"Api: {SessionStore.Net.MajorDomain.Http}";
            Package.Text = $"AppId: {CoreStore.Current.ApplicationId}";
        }

        /// <summary>
        /// The app id is chosen per platform: iOS uses IOSPackage, others AndroidPackage. It is
        /// written to SharedCache before the restart.
        /// </summary>
        private async void SetDomain(ItemViewModel item) {
            var customer = item.Company.CustomerConfig;
            var appId = Utils.iOS ? customer.IOSPackage : customer.AndroidPackage;
            Logger.Debug("SetDomain AppId", appId);
            
            Shared.Business.Storage.Preference.SharedCache.AppId = appId;
            await PageMap.GoToRootAsync();
            UserDao.DeleteAll();
            VersionDataDao.DeleteAll();
            PageMap.RestartApp();
        }


        /// <summary>
        /// Nulls the stored app id, drops any CompanyMinor host realm entry, and copies the major
        /// domain's IP, port, HTTP and admin values into the minor domain.
        /// </summary>
        private async void ResetDomain_OnTapped(object sender, EventArgs e) {
            SharedCache.AppId = null;
            var hostRealmEntity = HostRealmDao.GetDictionary().TryGet(HostRealmKey.CompanyMinor);
            if (hostRealmEntity != null) {
                HostRealmDao.Remove(hostRealmEntity);
            }
            var netAddress = Shared.Connect.NetStore.Current.MajorDomain;
            SessionStore.RegistryMinorDomain(netAddress.IpAddress, netAddress.Port,netAddress.Http, netAddress.Admin );
            Shared.Core.Resources.ResValue.Remove("Primary");
            Shared.Core.Resources.ResValue.Remove("Second");
            Shared.Core.Resources.ResValue.Remove("AboutCopyright");
            
            await PageMap.GoToRootAsync();
            UserDao.DeleteAll();
            VersionDataDao.DeleteAll();
            PageMap.RestartApp();
        }

        /// <summary>
        /// Reloads the list every time the page appears.
        /// </summary>
        protected override async void OnAppearing() {
            if (ConnectionEnvUtils.IsTest(SharedCache.ConnectionEnv)) {
                GetAllCompTest();
            }
            else {
                GetAllCompany();
            }
        }

        private async void GetAllCompTest() {
            await new GetAllCompTestController().IsWaiting()
                .OnSubscribe(new GetAllCompTestRequest())
                .SetUrl("http://releasegw1.example")
                .IsError(response => response.Data.Companies == null || response.Data.Companies.Count == 0)
                .OnError((code, httpResponse) => {
                    Toast.Show("Không lấy được hoặc không có thông tin domain");
                })
                .OnComplete(r => {
                    // Companies without a CustomerConfig are dropped. The rest are mapped to rows
                    // and sorted by CompanyName.
                    this._dataSource = r.Companies.Where(company => company.CustomerConfig != null).Select(company => {
                        var customer = company.CustomerConfig;
                        var isActive = SessionStore.Net.IpAddress.Contains(customer.TcpDomain);
                        var package = Utils.iOS ? customer.IOSPackage : customer.AndroidPackage;
                        Color activeBg;
                        // Any failure while parsing PrimaryColor falls back to black here.
                        // GetAllCompany passes the value to Color.FromHex without this guard.
                        try
                        {
                            activeBg = Color.FromHex(customer.PrimaryColor);
                        }
                        catch
                        {
                            activeBg = Color.Black;
                        }
                        
                        return new ItemViewModel() {
                            Name = company.CompanyName,
                            Tcp = $"Tcp: {customer.TcpDomain}:{customer.TcpPort}",
                            HttpDomain = $"Api: {customer.HttpDomain}",
                            WebDomain = $"Web: {customer.WebDomain}",
                            ActiveBg = activeBg,
                            Package = $"AppId: {package}",
                            IsActive = isActive,
                            Company = company
                        };
                    }).OrderBy(model => model.Name).ToList();
                    this.SfListViewName.ItemsSource = this._dataSource;
                });
        }

        /// <summary>
        /// Same mapping as GetAllCompTest, but it uses the regular company request and controller.
        /// </summary>
        private async void GetAllCompany() {
            await new GetAllCompController().IsWaiting()
                .OnSubscribe(new GetAllCompanyRequest())
                .SetUrl("http://releasegw1.example")
                .IsError(response => response.Data.Companies == null || response.Data.Companies.Count == 0)
                .OnError((code, httpResponse) => {
                    Toast.Show("Không lấy được hoặc không có thông tin domain");
                })
                .OnComplete(r => {
                    this._dataSource = r.Companies.Where(company => company.CustomerConfig != null).Select(company => {
                        var customer = company.CustomerConfig;
                        var isActive = SessionStore.Net.IpAddress.Contains(customer.TcpDomain);
                        var package = Utils.iOS ? customer.IOSPackage : customer.AndroidPackage;
                        
                        return new ItemViewModel() {
                            Name = company.CompanyName,
                            Tcp = $"Tcp: {customer.TcpDomain}:{customer.TcpPort}",
                            HttpDomain = $"Api: {customer.HttpDomain}",
                            WebDomain = $"Web: {customer.WebDomain}",
                            ActiveBg = Color.FromHex(customer.PrimaryColor),
                            Package = $"AppId: {package}",
                            IsActive = isActive,
                            Company = company
                        };
                    }).OrderBy(model => model.Name).ToList();
                    this.SfListViewName.ItemsSource = this._dataSource;
                });
        }

        private void SearchTextName_OnTextChanged(object sender, TextChangedEventArgs e) {
            // Whitespace-only text counts as empty. It hides the clear button and shows the full
            // list.
            SearchClearButton.IsVisible = !string.IsNullOrWhiteSpace(e.NewTextValue);

            if (!SearchClearButton.IsVisible) {
                SfListViewName.ItemsSource = _dataSource;
                return;
            }

            // A row matches when its company name and TCP domain, joined by a space, satisfy
            // ContainsUnsign with the trimmed search text. If nothing has loaded yet, the list
            // source becomes null.
            SfListViewName.ItemsSource = _dataSource?.Where(searched => {
                var text = searched.Company.CompanyName + ' ' + searched.Company.CustomerConfig.TcpDomain;
                return !string.IsNullOrWhiteSpace(text) && text.ContainsUnsign(e.NewTextValue.Trim());
            }).ToList();
        }

        /// <summary>
        /// Clearing the text raises the text-changed handler, which restores the full list.
        /// </summary>
        private void TapGestureRecognizer_OnTapped(object sender, EventArgs e) {
            SearchTextName.Text = string.Empty;
        }
    }
}
