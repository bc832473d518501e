/*
 * Code-behind for a XAML page whose constructor only builds the layout declared in markup.
 */
using Shared.Core.Behavior;
using Shared.Core.Resources;
using Xamarin.Forms;
namespace Shared.Business.Components.FixedTruck
{
    public partial class FixedTruckPage : Shared.Core.Widget.LfContentPage
    {
        public FixedTruckPage()
        {
            InitializeComponent();
        }
    }
}
