/*
 * Code-behind for a compiled XAML view built on MainGrid, whose constructor only loads the markup.
 */
using System.Timers;

using Shared.Business.Components.Home.Main;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.ViewCar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WaitDriverFragment : MainGrid
    {
        public WaitDriverFragment ()
        {
            // Named child elements from the XAML stay unset until this call runs.
            InitializeComponent ();
        }
    }
}
