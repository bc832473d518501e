/*
 * Partial of the order list page that declares a parameterless constructor, which only builds the
 * page's components.
 */
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Syncfusion.ListView.XForms;
using Xamarin.Essentials;
using Syncfusion.XForms.ComboBox;
using Syncfusion.XForms.Buttons;
using Syncfusion.XForms.MaskedEdit;
using FFImageLoading.Transformations;
using FFImageLoading.Forms;
using Syncfusion.XForms.TabView;
using Syncfusion.SfImageEditor.XForms;
using Syncfusion.XForms.NavigationDrawer;
using Syncfusion.DataSource;
using Syncfusion.XForms.BusyIndicator;
using FFImageLoading;
using ImageFromXamarinUI;
using Syncfusion.XForms.Border;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderListPage : LfContentPage
    {
        /// <summary>
        /// The constructor does no other setup; the template and list bindings are installed by the
        /// other constructor's steps.
        /// </summary>
        public OrderListPage()
        {
            // Builds the page's components so that later code can use them.
            InitializeComponent();
        }
    }
}
