using Shared.Connect;
using Shared.Connect.Models.Actions;
using Shared.Core.ClientModel;
using Shared.Core.Common;
using Shared.Core.Device;
using Shared.Core.Device.Bluetooth;
using Shared.Core.Extension;
using Shared.Core.Model;
using Shared.Core.Router;
using Shared.Core.Widget;
using Shared.Data.Manager;
using Shared.Data.ModelView;
using Shared.Data.ModelView.Base;
using Shared.Data.ModelView.Brand;
using Shared.Data.Properties;
using Syncfusion.ListView.XForms;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ExtensionLibrary = Shared.Core.Model.ExtensionLibrary;

namespace Shared.Business.PartnerComponents.JalbeTor
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PaymentListPage
	{
		public PaymentListPage()
		{
			InitializeComponent();
		}
	}
}
