using Shared.Data.Item;
using Shared.Data.Order;
using Shared.Data.Model;
using Shared.Core.Widget;
using Shared.Data.ManagerInterface;
using Shared.Core.Data;
using Shared.Core.Base;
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
