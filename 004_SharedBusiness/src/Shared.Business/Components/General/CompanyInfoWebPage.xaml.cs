/*
 * Shows a company's information: after its XAML loads, the page gives the company passed to its
 * constructor to its CompanyInfoWebViewModel binding context through UpdateData.
 */
using Shared.Business.Storage.Bo;
using Shared.Core.Widget;
using Xamarin.Forms;
using Shared.Business.Resources;
using Shared.Business.Components.General;
using Shared.Core.Extender;

namespace Shared.Business.Components.General
{
	public partial class CompanyInfoWebPage : LfContentPage
	{
		#region Base Method
		public CompanyInfoWebPage(Company company)
		{
			InitializeComponent();
			this.BindingContext.CastObject<CompanyInfoWebViewModel>()
				.UpdateData(company);
		}

		#endregion

	}
}
