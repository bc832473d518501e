/*
 * Code-behind for a XAML-defined page derived from LfContentPage, whose markup is compiled at
 * build time and loaded by the constructor.
 */
using Shared.Core.Widget;
using System.Runtime.CompilerServices;
using Syncfusion.XForms.AvatarView;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Business.Resources;

namespace Shared.Business.PartnerComponents.CalviRio.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountDetailOfG7Page : Shared.Core.Widget.LfContentPage
    {
        public AccountDetailOfG7Page()
        {
            // Builds the page from its XAML; named elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
