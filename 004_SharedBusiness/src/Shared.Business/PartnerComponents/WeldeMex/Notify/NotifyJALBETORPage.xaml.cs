/*
 * Page code-behind that builds its XAML layout, then starts the view model bound to its content.
 */
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.WeldeMex.Notify
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotifyJALBETORPage : LfContentPage
    {
        public NotifyJALBETORPage()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates Content and its binding context.
            Content.BindingContext.CastObject<NotifyTabViewJalbeTorViewModel>()
                .OnCreateView();
        }
    }
}
