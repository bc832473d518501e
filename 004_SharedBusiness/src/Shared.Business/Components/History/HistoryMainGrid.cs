/*
 * A MainGrid subclass whose layout comes from its XAML markup, which is compiled at build time.
 */
using Shared.Business.Components.Home.Main;
using Shared.Business.Resources;
using Syncfusion.ListView.XForms.Control;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.History 
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HistoryMainGrid : MainGrid
    {
        public HistoryMainGrid()
        {
            // Builds the elements declared in the XAML, so they exist only after this call
            // returns.
            InitializeComponent();
        }
    }
}
