/*
 * Builds a view that shows a member-card QR code and passes the given QR settings to its view
 * model.
 */
using Shared.Core.Extender;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.MemberCard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QrImagePage : StackLayout
    {
        public QrImagePage(MbQrCodeProperty property)
        {
            InitializeComponent();

            // This must follow InitializeComponent, because the loaded XAML supplies the binding
            // context being cast here.
            this.BindingContext.CastObject<QrImagePageViewModel>().UpdateParam(property);
        }
    }
}
