/*
 * Popup page that shows a notification: once its XAML is built, it passes the caller's parameters
 * to its bound view model.
 */
using Shared.Business.PartnerComponents.WeldeMex.Rating;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.WeldeMex.Rating
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotifyPagePopup : LfPopupPage
    {
        public NotifyPagePopup(NotifyPageParam param)
        {
            InitializeComponent();
            // This must come after InitializeComponent, because the binding context has to exist
            // and be a NotifyPageViewModel before the cast.
            BindingContext.CastObject<NotifyPageViewModel>().UpdateParam(param);
        }
    }    
}
