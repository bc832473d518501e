using Shared.Business.Resources;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Syncfusion.Licensing;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Strings = Shared.Core.Resources.Strings;
#if __MOBILE__ 
using MagicGradients;
#endif
namespace Shared.Business.Components.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountPageV2 : LfContentPage
    {
        public AccountPageV2()
        {
            InitializeComponent();
        }
    }
}
