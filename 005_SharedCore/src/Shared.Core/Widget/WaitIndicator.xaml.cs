/*
 * A StackLayout whose content comes entirely from its compiled XAML, loaded by InitializeComponent
 * in the constructor.
 */
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Core.Widget{
    [XamlCompilation( XamlCompilationOptions.Compile )]
    public partial class WaitIndicator : StackLayout{
        public WaitIndicator(){
            InitializeComponent();
        }
    }
}
