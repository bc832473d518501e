/*
 * Builds the page from compiled XAML, then passes its DatePicker control to the
 * AccountEditG7ViewModel binding context.
 */
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.RalreRio
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountEditPageG7 : LfContentPage
    {
        public AccountEditPageG7()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which assigns the XAML-named DatePicker field; any
            // earlier, it would be null.
            BindingContext.CastObject<AccountEditG7ViewModel>().UpdateParam(DatePicker);
        }
    }
}
