/*
 * Code-behind for a XAML-compiled page derived from LfContentPage, adding no logic beyond loading
 * its markup.
 */
using Shared.Core.Widget;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Register
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OverviewPage : LfContentPage
    {
        public OverviewPage()
        {
            // Builds the controls declared in the compiled XAML; named elements stay null until
            // this runs.
            InitializeComponent();
        }
    }
}
