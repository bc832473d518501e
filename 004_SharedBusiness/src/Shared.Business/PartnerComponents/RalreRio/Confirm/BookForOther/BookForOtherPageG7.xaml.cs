/*
 * Page whose constructor builds its compiled XAML layout, then passes the given parameter to the
 * BookForOtherPageViewModel found in its binding context.
 */
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Shared.Business.Components.Home.Confirm;
using Shared.Core.Extender;

namespace Shared.Business.PartnerComponents.RalreRio.Confirm.BookForOther
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookForOtherPageG7 : LfContentPage
    {
        public BookForOtherPageG7(BookForOtherParamG7 param)
        {
            InitializeComponent();

            // Runs only after InitializeComponent has loaded the page's XAML.
            this.BindingContext.CastObject<BookForOtherPageViewModel>().UpdateParam(param);
        }
    }
}
