using Shared.Business.Models;
using Shared.Core.Models;
using Shared.Core.Resources;
using Shared.Core.Utils;
using Syncfusion.ListView.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Diagnostics;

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
