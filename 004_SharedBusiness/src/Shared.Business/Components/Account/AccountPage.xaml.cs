/*
 * Code-behind for a page whose layout comes from XAML compiled at build time; its constructor only
 * loads that layout.
 */
using Shared.Core.Converter;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Shared.Business.Resources;
using Syncfusion.ListView.XForms;
using Syncfusion.ListView.XForms.Control;
using Syncfusion.XForms.AvatarView;
using Syncfusion.XForms.Border;
using Xamarin.CommunityToolkit.Converters;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountPage : LfContentPage
    {
        public AccountPage()
        {
            // Named elements declared in the XAML stay null until this call has run.
            InitializeComponent();
        }
    }
}
