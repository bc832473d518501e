/*
 * Bottom popup for a vehicle booking that the wallet cannot cover: the static Show either toasts a
 * message when there are no price items or opens the popup, whose constructor passes the
 * parameters to its view model.
 */
#region

using System.Collections.Generic;
using System.CodeDom.Compiler;
using Xamarin.Forms.Xaml;
using Shared.Business.Popups;
using Shared.Connect.Controller.OrderTrip;
using System.Threading.Tasks;
using Shared.Core.Dialog;
using Shared.Core.Widget;
using Shared.Core.Resources;
using Xamarin.Forms;
using Shared.Core.Extender;

#endregion

namespace Shared.Business.Components.Home.Confirm
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class VehicleNotEnoughWalletPopup : BottomPopupPage
	{
		public VehicleNotEnoughWalletPopup(VehicleNotEnoughWalletParam param)
		{
			InitializeComponent();
			// The cast expects the BindingContext to be a VehicleNotEnoughWalletViewModel once
			// InitializeComponent has run.
			BindingContext.CastObject<VehicleNotEnoughWalletViewModel>().UpdateParam(param);
		}

		public static async Task Show(VehicleNotEnoughWalletParam param)
		{
			// A null Prices list counts as empty, so either case shows only the toast and opens no
			// popup.
			if ((param.Prices ?? new List<CheckBeforeBookOrderItem>()).Empty())
			{
				Toast.Show(Strings.VehicleNotExistNotWallet);
			}
			else
				await LfPopupPage.Show(new VehicleNotEnoughWalletPopup(param));

		}
	}
}
