/*
 * Loads the page from XAML, then gives the view model held in its binding context the constructor
 * parameter and the page's date picker.
 */
using Shared.Core.Extender;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.MemberCard.AssociateCard
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AssociateMemberCardPage : Shared.Core.Widget.LfContentPage
	{
		public AssociateMemberCardPage (AssociateMemberCardParam param)
		{
			InitializeComponent ();
            
            // This runs after InitializeComponent, which loads the XAML.
            var viewModel = BindingContext.CastObject<AssociateMemberCardViewModel>();
            viewModel.UpdateParam(param, DatePicker);
		}
    }
}
