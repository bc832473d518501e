/*
 * Code-behind for a compiled XAML page whose constructor only builds the controls its markup
 * declares.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Connect;
using Shared.Core.Resources;
using Shared.Core.Widget;

namespace Shared.Business.Components.Support
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutPage : LfContentPage
	{
		public AboutPage()
		{
            // Named XAML elements stay null until this call creates them.
            InitializeComponent();
        }
    }
}
