/*
 * Builds the account edit page from its XAML and passes the page's date picker to the
 * AccountEditViewModel held as its binding context.
 */
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountEditPage : LfContentPage
    {
        public AccountEditPage()
        {
            InitializeComponent();

            // Must run after InitializeComponent, which assigns the DatePicker field.
            this.BindingContext.CastObject<AccountEditViewModel>().UpdateParam(DatePicker);
        }
    }
}
