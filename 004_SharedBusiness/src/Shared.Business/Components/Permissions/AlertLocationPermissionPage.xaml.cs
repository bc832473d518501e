/*
 * Code-behind for a page whose checkbox starts ticked and flips on tap, and whose policy tap opens
 * a web view page showing a terms-of-use URL built from the current admin value.
 */
using System;
using Shared.Business.Form;
using Shared.Connect;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Permissions
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AlertLocationPermissionPage : LfContentPage
    {
        public AlertLocationPermissionPage()
        {
            InitializeComponent();
            // Set after InitializeComponent, since that call assigns the CheckBox field, so the
            // page opens ticked.
            CheckBox.IsChecked = true;
        }
        
        void OnCheck_OnTapped(object sender, EventArgs e)
        {
            // Inverts the state on each tap, so two taps restore it.
            CheckBox.IsChecked = !CheckBox.IsChecked;
        }

        void Policy_OnTapped(object sender, EventArgs e)
        {
            // Pushes the page through PageMap, with the URL from ConfigSystem passed through
            // Formats with NetStore.Current.Admin.
            PageMap.Next(new WebViewPage(new WebViewPageParams()
            {
                Header = Strings.TermOfUsed,
                WebUrl = Shared.Business.Resources.ConfigSystem.TermOfUserUrl.Formats(NetStore.Current.Admin)
            }));
        }
    }
}
