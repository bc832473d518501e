/*
 * Drives a wallet top-up screen where the user either types an amount or taps one of six preset
 * amounts. Both paths end in PerformDone. PerformDone checks the amount against the configured
 * minimum and requires it to be a multiple of 1000. It then sends a card charge request for the
 * session's first company and user. On success it opens the QR payment page with the amount, image
 * link and bill number. OnCreateView loads _walletConfig, which PerformDone reads, so it must run
 * before any recharge command executes.
 */
using System;
using System.Collections.ObjectModel;
using Shared.Connect.ApiCore;
using Shared.Connect.Http;
using Shared.Connect.Http.Core;
using Shared.Core.MVVM;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Syncfusion.ListView.XForms;
using Shared.Business.Storage;
using Xamarin.Essentials;
using Xamarin.Forms;
using Shared.Business.Config;
using Xamarin.Forms.Xaml;
using PopupPage = Rg.Plugins.Popup.Pages.PopupPage;

namespace Shared.Business.Components.MemberCard
{
	public class WalletRechargePageViewModel : ViewModel
	{
		#region properties

		private bool _visibilityDelete;
		public bool VisibilityDelete
		{
			get => _visibilityDelete;
			set => SetProperty(ref _visibilityDelete, value);
		}

		private string _inputMoneyText;
		public string InputMoneyText
		{
			get => _inputMoneyText;
			set => SetProperty(ref _inputMoneyText, value);
		}

		private string _inputMoneyHolder;
		public string InputMoneyHolder
		{
			get => _inputMoneyHolder;
			set => SetProperty(ref _inputMoneyHolder, value);
		}

		private ObservableCollection<WalletRechargeItem> _dataSet;
		public ObservableCollection<WalletRechargeItem> DataSet
		{
			get => _dataSet;
			set => SetProperty(ref _dataSet, value);
		}
		public DelegateCommand DeleteAddressCommand { get; set; }
		public DelegateCommand BankCommand { get; set; }
		public DelegateCommand RechargeQrPayCommand { get; set; }
		public bool IsFormatMoney { get; set; }
		
		private Config.WalletConfig _walletConfig;
		private Color _inputMoneyBorder;
		public Color InputMoneyBorder
		{
			get => _inputMoneyBorder;
			set => SetProperty(ref _inputMoneyBorder, value);
		}
		#endregion
		
		public DelegateCommand<object> ListViewTapCommand { get; set; }

		public bool IsUsingQrPayButton { get; set; }

		/// <summary>
		/// Builds the commands and the fixed presets from 500,000 to 3,000,000 in steps of 500,000;
		/// each preset's index only controls its dividers.
		/// </summary>
		public WalletRechargePageViewModel()
		{
			_inputMoneyBorder = Colors.Primary;
			
			var walletConfig = ConfigParam.GetWalletConfig();
			IsUsingQrPayButton = walletConfig.IsUsingQrPayButton;
			DeleteAddressCommand = new DelegateCommand(OnDeleteSearchAddress, 500);
			RechargeQrPayCommand = new DelegateCommand(RechargeQrPayExecute, 500);
			DataSet = new ObservableCollection<WalletRechargeItem>
			{
				new WalletRechargeItem(500000, 0),
				new WalletRechargeItem(1000000, 1),
				new WalletRechargeItem(1500000, 2),
				new WalletRechargeItem(2000000, 3),
				new WalletRechargeItem(2500000, 4),
				new WalletRechargeItem(3000000, 5)
			};
			ListViewTapCommand = new DelegateCommand<object>(OnItemListClick, 500);
			BankCommand = new DelegateCommand(() =>
			{
				PageMap.ShowWalletRechargeLink(null);
			}, 500);
		}

		public override void OnCreateView()
		{
			base.OnCreateView();
			_walletConfig = ConfigParam.GetWalletConfig();
			// The placeholder names the minimum amount, and PerformDone also reuses this text as
			// the toast for amounts that are too small.
			InputMoneyHolder = Strings.WalletRechargeDialogConfirmRequired.Formats(Utils.FormatNumber((double)_walletConfig.MinRecharge));
		}

		private void OnDeleteSearchAddress()
		{
			InputMoneyText = string.Empty;
			VisibilityDelete = false;
		}

		/// <summary>
		/// Validates the typed text before it reaches PerformDone.
		/// </summary>
		private void RechargeQrPayExecute()
		{
			int money;
			try
			{
				// Empty, non-numeric, null or out-of-int-range text throws here and is caught
				// below, so the user gets a toast and no request is sent; " 250000 " parses to
				// 250000.
				money = int.Parse(InputMoneyText.Trim());
			}
			catch (Exception e)
			{
				Logger.Debug("RechargeQrPayExecute =>", e);
				Toast.Show(Strings.WalletNotMoney, ToastDuration.Short);
				return;
			}
			PerformDone(money);
		}

		private async void PerformDone(int money)
		{
			// The minimum check comes before the 1000-multiple check, so a too-small amount only
			// turns the border red.
			if (money < _walletConfig.MinRecharge)
			{
				Toast.Show(InputMoneyHolder, ToastDuration.Short);
				InputMoneyBorder = Color.Red;
				return;
			}

			// The amount is rounded down rather than charged: 1,234,500 becomes "1234000" in the
			// input, and the user must submit again.
			if (money % 1000 != 0)
			{
				Toast.Show(Strings.WalletMultiples1000VndConvert, ToastDuration.Short);
				InputMoneyText = ((int) (money / 1000) * 1000).ToString();
				return;
			}
			// The request carries the first company's key and the stored phone and password.
			await new CustCardChargeController()
				.IsWaiting(true)
				.OnSubscribe(new CustCardChargeRequest 
				{
					Amount = money,
					CompanyId = SessionStore.Current.Companies[0].CompanyKey,
					Mobile = SessionStore.User.Phone,
					Password = SessionStore.User.Password
				})
				.OnError((i, response) =>
				{
					Toast.Show(Strings.SNoConnectedServer, ToastDuration.Short);
				})
				.OnComplete(async (response) =>
				{
					// On success, the tuple passed to the QR page holds the validated amount, the
					// returned image link and the bill number.
					if (response.Success)
					{
						PageMap.Next(new WalletRechargeQrPayPage(new Tuple<double, string, string>(money,
							response.ImageLink, response.BillNumber)));
					}
					else
					{
						// Falls back to a generic message when the server returns a failure
						// without text.
						Toast.Show(string.IsNullOrWhiteSpace(response.Msg) ? Strings.SWalletTypeNotSupport : response.Msg, ToastDuration.Short);
					}
				});
		}

		private void OnItemListClick(object obj)
		{
			// Only tapped record rows with data are handled; other tap arguments and item types
			// are ignored.
			if (!(obj is Syncfusion.ListView.XForms.ItemTappedEventArgs itemTapped)) return;
			if (itemTapped.ItemType != Syncfusion.ListView.XForms.ItemType.Record) return;
			if (itemTapped.ItemData == null) return;
			PerformDone(ObjectExtender.CastObject<WalletRechargeItem>(itemTapped.ItemData).Money);
		}
	}

	public class WalletRechargeItem
	{
		public string MoneyDisplay { get; set; }
		public int Money { get; set; }
		public bool IsVisibleHDivider { get; set; }
		public bool IsVisibleVDivider { get; set; }

		public WalletRechargeItem(int money, int index)
		{
			Money = money;
			MoneyDisplay = Utils.FormatMoney(money);
			// Only indices 0, 1 and 2 get a horizontal divider, and indices 2 and 5 get no
			// vertical divider.
			IsVisibleHDivider = index == 0 || index == 1 || index == 2;
			IsVisibleVDivider = index != 2 && index != 5;
		}
	}
}
