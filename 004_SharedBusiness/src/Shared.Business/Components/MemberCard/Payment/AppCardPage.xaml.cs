/*
 * Opens a compiled page and hands its constructor parameter to the view model held as the page's
 * binding context.
 */
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.MemberCard.Payment
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AppCardPage : LfContentPage
    {
        public AppCardPage(AppCardPageParam vnPayPageParam)
        {
            InitializeComponent();
            // Runs after InitializeComponent, which loads the page's markup before the binding
            // context is read.
            BindingContext.CastObject<AppCardMainGridViewModel>().UpdateParam(vnPayPageParam);
        }
    }
}
