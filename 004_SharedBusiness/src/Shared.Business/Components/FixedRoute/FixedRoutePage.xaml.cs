/*
 * Code-behind for a XAML page compiled ahead of time; the constructor loads its markup-defined
 * layout.
 */
using Shared.Core.Widget;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.FixedRoute
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FixedRoutePage : LfContentPage
    {
        public FixedRoutePage()
        {
            InitializeComponent();
        }
    }
}
