/*
 * Code-behind for a page that builds its XAML content, then passes the given book code to its view
 * model's Reload.
 */
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.Main.Fcm
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotificationDetailPage : LfContentPage
    {
        public NotificationDetailPage(string bookCode)
        {
            InitializeComponent();
            // Runs after InitializeComponent, so it reads the binding context as it stands once
            // the XAML has loaded.
            this.BindingContext.CastObject<NotificationDetailViewModel>().Reload(bookCode);
        }
    }
}
