/*
 * Lists every static property of ConfigSystem on a page, showing each one's Description attribute
 * text beside its value, and lets a tapped entry be opened as a link. A tap raises a two-button
 * dialog: the cancel button sends the entry to OpenBrowser and the accept button to OpenWebview.
 * Both treat the value as a composite format string whose {0} placeholder is filled with
 * SessionStore.Net.Admin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Shared.Business.Resources;
using Shared.Core.Dialog;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.ZDeveloper.UI {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ZWebLink : ContentPage {
        public ZWebLink() {
            InitializeComponent();

            // NonPublic and FlattenHierarchy widen the search to hidden and inherited static
            // properties. Each one becomes a pair: the description, or empty when the attribute is
            // absent, and the value's text, or null when the value is null.
            List<Tuple<string, string>> exampleList = typeof(ConfigSystem)
                .GetProperties(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy | BindingFlags.NonPublic)
                .Where(fi => fi.IsStatic())
                .ToList()
                .Select(info => {
                    object value = info.GetValue(null);
                    object[] descriptions = info.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
                    return new Tuple<string, string>(descriptions.Length > 0 ? (descriptions[0] as System.ComponentModel.DescriptionAttribute).Description : string.Empty, value == null ? null : value.ToString());
                })
                .ToList();
            this.SfListViewName.ItemsSource = exampleList;
            this.SfListViewName.ItemTapped += async (sender, args) => {
                // Only record rows that carry data are handled, so taps on other item types such
                // as headers do nothing.
                if (args.ItemData == null || args.ItemType != Syncfusion.ListView.XForms.ItemType.Record) return;
                var item = (Tuple<string, string>) args.ItemData;
                PairDialog.Get()
                    .SetMessage("Mở trình duyệt hay mở trên ứng dụng")
                    .SetCancelLabel("Trình duyệt")
                    .SetCancelAction((popup) => {
                        OpenBrowser(item);
                    })
                    .SetAcceptLabel("Mở qua app")
                    .SetAcceptAction((popup) => {
                        OpenWebview(item);
                    }).ShowAsync();

            };
        }

        private async void OpenBrowser(Tuple<string, string> item) {
            try {

                // The second argument fills {1}; for example, "x/{0}/{1}" yields the Admin value
                // and then 70.
                string link = string.Format(item.Item2, Business.Storage.SessionStore.Net.Admin, 70);
                
                await Browser.OpenAsync(link, new BrowserLaunchOptions {
                    LaunchMode = BrowserLaunchMode.SystemPreferred,
                    TitleMode = BrowserTitleMode.Show,
                    PreferredToolbarColor = Colors.Primary,
                    PreferredControlColor = Color.White
                });
            }catch(Exception e) {
                // Any exception from the first format or launch leads to one more attempt, whose
                // format call supplies Admin alone.
                var link = string.Format(item.Item2, Business.Storage.SessionStore.Net.Admin);
                await Browser.OpenAsync(link, new BrowserLaunchOptions {
                    LaunchMode = BrowserLaunchMode.SystemPreferred,
                    TitleMode = BrowserTitleMode.Show,
                    PreferredToolbarColor = Colors.Primary,
                    PreferredControlColor = Color.White
                });
            }
        }

        private async void OpenWebview(Tuple<string, string> item) {
            // Unlike OpenBrowser, only {0} is supplied here, and the formatted link goes into a
            // new ZWebViewTest page passed to PageMap.Next.
            PageMap.Next(new ZWebViewTest(string.Format(item.Item2, Business.Storage.SessionStore.Net.Admin)));
        }
    }
}
