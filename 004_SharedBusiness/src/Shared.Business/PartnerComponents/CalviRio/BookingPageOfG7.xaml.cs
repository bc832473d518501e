/*
 * Code-behind for a booking page: after loading its XAML, it hands its MapContent element to its
 * binding-context view model, and it opts out of safe-area layout.
 */
using Shared.Business.Config;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.CalviRio
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingPageOfG7 : LfContentPage
    {
        public BookingPageOfG7()
        {
            InitializeComponent();
            // This has to come after InitializeComponent, which creates the XAML-named MapContent
            // element.
            BindingContext.CastObject<BookingPageOfG7ViewModel>().UpdateMapInfo(MapContent);
        }

        protected override bool IsUseSafeArea()
        {
            return false;
        }
    }
}
