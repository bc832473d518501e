/*
 * Code-behind for a compiled XAML page; the constructor only loads its declared content.
 */
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Support
{	
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SupportPage : LfContentPage	
	{		
		public SupportPage ()		
		{
			// Named XAML elements stay unset until this call.
			InitializeComponent ();
		}
	}
}
