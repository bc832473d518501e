/*
 * Code-behind for a Grid whose layout comes from the XAML compiled with it; the constructor only
 * runs InitializeComponent.
 */
#region

using Shared.Core;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Color = Shared.Core.Resources.Colors;

#endregion

namespace Shared.Business.Form
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddressDivider : Grid
    {
        public AddressDivider()
        {
            InitializeComponent();
        }
    }
}
