/*
 * Gives the history tab a parameterless constructor that only builds the view through
 * InitializeComponent.
 */
using Shared.Core.Widget;
using Shared.Data;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.GalteTix.History
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class HistoryTabViewGalteTix : Grid
	{
        #region CONSTRUCTERS

        public HistoryTabViewGalteTix ()
		{
			InitializeComponent ();
		}

		#endregion
	}
}
