/*
 * Creates a page and passes its constructor parameter to the view model held in its binding
 * context.
 */
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.Confirm.BookOtherUser
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookForOtherPage : LfContentPage
    {
        public BookForOtherPage(BookForOtherParam param)
        {
            InitializeComponent();
            // Runs after InitializeComponent loads the XAML, and expects the binding context to be
            // this view model type.
            this.BindingContext.CastObject<BookForOtherPageViewModel>().UpdateParam(param);
        }
    }
}
