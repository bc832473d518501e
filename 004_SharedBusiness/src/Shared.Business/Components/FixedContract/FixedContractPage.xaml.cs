/*
 * Code-behind for a Xamarin.Forms page built on LfContentPage, whose layout comes from XAML
 * compiled at build time.
 */
using Shared.Business.Resources;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ColorCore = Shared.Core.Resources.Colors;

namespace Shared.Business.Components.FixedContract
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FixedContractPage : LfContentPage
    {
        public FixedContractPage()
        {
            // Loads the compiled XAML, so it must run before any named element of the page is
            // used.
            InitializeComponent();
        }
    }
}
