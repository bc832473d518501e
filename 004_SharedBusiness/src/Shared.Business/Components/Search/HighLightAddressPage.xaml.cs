/*
 * Page that loads its markup, then passes the search parameters it receives to its view model.
 */
using Shared.Core.Extender;
using Shared.Core.Widget;

namespace Shared.Business.Components.Search;

public partial class HighLightAddressPage : LfContentPage
{
	public HighLightAddressPage(SearchAddressPageParams param)
	{
		InitializeComponent();

		// Runs after InitializeComponent so the binding context is read only once the markup has
		// loaded.
		BindingContext.CastObject<HighLightAddressViewModel>().UpdateParam(param);
	}
}
