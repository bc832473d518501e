/*
 * Default constructor of the promotion page; it only builds the page's compiled XAML through
 * InitializeComponent.
 */
using Shared.Business.Models;
using Shared.Core.Resources;
using Syncfusion.ListView.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.Confirm
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PromotionPage : Shared.Core.Widget.LfContentPage
    {
        public PromotionPage()
        {
            InitializeComponent();
        }
    }
}
