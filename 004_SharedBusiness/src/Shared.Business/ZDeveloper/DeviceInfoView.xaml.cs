/*
 * Shows a developer page of device facts as name and value rows. The constructor loads the XAML,
 * reads a device key from the native helper, gathers model, OS, platform, form factor and culture
 * values into a list, and binds that list to the list view.
 */
using System;
using System.Collections.Generic;
using Shared.Core.Dependency;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Shared.Business.ZDeveloper {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeviceInfoView : ContentPage {
        public DeviceInfoView() {
            InitializeComponent();
            // The returned pair's flag picks the row label's "New" or "Old" prefix, and a null
            // string is shown as empty text.
            var offlineKey = NativeHelperService.Current.GetDeviceKey();
            var lst = new List<ApplicationInfoModel>
            {
                new ApplicationInfoModel{Name = "Device Model", Value = DeviceInfo.Model},
                new ApplicationInfoModel{Name = "OS Version code", Value = DeviceInfo.VersionString},
                new ApplicationInfoModel{Name = (offlineKey.Item1 ? "New" : "Old")+" Imei", Value = offlineKey.Item2 ?? ""},
                new ApplicationInfoModel{Name = "Device Name", Value = DeviceInfo.Name},
                new ApplicationInfoModel{Name = "Manufacturer", Value = DeviceInfo.Manufacturer},
                new ApplicationInfoModel{Name = "Platform", Value = DeviceInfo.Platform.ToString()},
                new ApplicationInfoModel{Name = "Loại thiết bị", Value = Shared.Core.Utilities.Utils.IsTablet ? "Table" : "Điện Thoại"},
                new ApplicationInfoModel{Name = "Device Type (Physical)", Value = DeviceInfo.DeviceType == DeviceType.Physical ? "Thiết bị" :"Máy ảo"},
                new ApplicationInfoModel{Name = "Ngôn ngữ", Value = System.Globalization.CultureInfo.CurrentCulture.DisplayName},
            };
            // Values are read once at construction, so the rows do not track later changes.
            SfListViewName.ItemsSource = lst;
        }

        /// <summary>
        /// Plain row item without change notification, so changing a property after binding won't
        /// refresh the view.
        /// </summary>
        public class ApplicationInfoModel {
            public string Name { get; set; }

            public string Value { get; set; }
        }
    }
}
