/*
 * Code-behind for a page whose XAML is compiled at build time; it adds no logic beyond loading
 * that markup.
 */
using Shared.Core.Converter;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FFImageLoading.Forms;
using Shared.Business.Resources;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.AvatarView;
using Color = Xamarin.Forms.Color;

namespace Shared.Business.PartnerComponents.CynoVan.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountDetailOfXtPage : LfContentPage
    {
        public AccountDetailOfXtPage()
        {
            // Generated by the XAML compiler; named elements from the markup stay null until this
            // call returns.
            InitializeComponent();
        }
    }
}
