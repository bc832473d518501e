/*
 * Shows a detail page: the constructor loads the XAML layout, sets the page title, then passes the
 * given object to the page's view model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Core.Extender;
using Shared.Core.Widget;

namespace Shared.Business.ZDeveloper
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ZRealDataDetail : LfContentPage
    {
        public ZRealDataDetail(string title, object obj)
        {

            InitializeComponent();

            Title = title;

            // Runs after InitializeComponent so that the page is built from its XAML before the
            // binding context is read.
            BindingContext.CastObject<ZRealDataDetailViewModel>().UpdateParam(obj);
        }

    }
}
