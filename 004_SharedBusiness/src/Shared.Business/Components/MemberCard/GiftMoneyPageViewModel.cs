/*
 * View model for a page that sends money from the user's balance to another customer. The user
 * first picks a preset amount or types one, and the amount is checked against the balance supplied
 * by UpdateParam. Next the user enters or picks a receiver phone and validates it against the
 * server, then confirms the gift. A successful validation stores the returned mobile in
 * ReceiverPhoneLabel.Model, and GiftMoneyExecute proceeds only while the entered text still equals
 * it, so any later edit forces revalidation. Server calls go through a nested process object
 * chosen once in the constructor by a version flag; both variants share the same flow.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Shared.Business.Storage;
using Shared.Business.VersionConfig;
using Shared.Connect.Controller.Card;
using Shared.Connect.Controller.Gift;
using Shared.Core;
using Shared.Core.Constant;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Syncfusion.ListView.XForms;
using Xamarin.Essentials;
using Command = Xamarin.Forms.Command;

namespace Shared.Business.Components.MemberCard
{
	public class GiftMoneyPageViewModel : WaitViewViewModel
	{
		/// <summary>
		/// Model holds the parsed integer amount, Text holds the formatted display string, and
		/// IsError is set when Model exceeds the balance.
		/// </summary>
		private EntryRequireViewModel<int> _inputMoneyLabel;
		private ObservableCollection<WalletRechargeItem> _dataSet;
		private string _receiverName;
		private string _serial;
		private string _note;
		/// <summary>
		/// Model is the balance compared in ValidateRemainMoney; it stays at its default until
		/// UpdateParam is called.
		/// </summary>
		private LabelViewModel<string, int> _accountBalance;
		/// <summary>
		/// Fixed at construction; every validate and pay call is delegated here.
		/// </summary>
		private GiftMoneyProcess _process;

		public EntryRequireViewModel<int> InputMoneyLabel
		{
			get => _inputMoneyLabel;
			set => SetProperty(ref _inputMoneyLabel, value);
		}

		/// <summary>
		/// Text is what the user typed or picked; Model is the mobile returned by the last
		/// successful validation. The gift proceeds only while the two are equal.
		/// </summary>
		public LabelViewModel<string, string> ReceiverPhoneLabel { get; set; }
		
		public string Note
		{
			get => _note;
			set => SetProperty(ref _note, value);
		}
		
		public ObservableCollection<WalletRechargeItem> DataSet
		{
			get => _dataSet;
			set => SetProperty(ref _dataSet, value);
		}

		public LabelViewModel<string, int> AccountBalance
		{
			get => _accountBalance;
			set => SetProperty(ref _accountBalance, value);
		}

		public string ReceiverName
		{
			get => _receiverName;
			set => SetProperty(ref _receiverName, value);
		}
		
		public string Serial
		{
			get => _serial;
			set => SetProperty(ref _serial, value);
		}
		
		public DelegateCommand<object> ListViewTapCommand { get; set; }
		public DelegateCommand ValidateReceiverCommand { get; set; }
		public DelegateCommand GiftMoneyCommand { get; }
		public DelegateCommand OpenContactCommand { get; set; }

		public GiftMoneyPageViewModel()
		{
			// Preset amounts shown in the list; tapping one fills the amount through
			// OnItemListClick.
			DataSet = new ObservableCollection<WalletRechargeItem>
			{
				new WalletRechargeItem(500000, 0),
				new WalletRechargeItem(1000000, 1),
				new WalletRechargeItem(1500000, 2),
				new WalletRechargeItem(2000000, 3),
				new WalletRechargeItem(2500000, 4),
				new WalletRechargeItem(3000000, 5)
			};

			OpenContactCommand = new DelegateCommand(OpenContactExecute, 500);
			ListViewTapCommand = new DelegateCommand<object>(OnItemListClick, 500);
			ValidateReceiverCommand = new DelegateCommand(ValidateReceiverExecute, 500);
			GiftMoneyCommand = new DelegateCommand(GiftMoneyExecute, 500);
			
			AccountBalance = new LabelViewModel<string, int>();

			// Also wired to TextChangeCommand, so each edit of the field reparses and reformats
			// the amount.
			InputMoneyLabel = new EntryRequireViewModel<int>(MoneyChangeExecute)
			{
				TextChangeCommand = new Command(_ => MoneyChangeExecute())
			};
			
			ReceiverPhoneLabel = new LabelViewModel<string, string>();

			WaitState = WaitViewState.WaitForLoadingData;

			// Picks the V2 process when the version flag is enabled, otherwise the base process.
			_process = VersionApiExtension.IsEnable(VersionApi.V2024091000) ? new GiftMoneyV2Process(this) : new GiftMoneyProcess(this);
		}

		private void MoneyChangeExecute()
		{
			// Non-digits are stripped before parsing. For example, "1.500.000" becomes 1500000.
			// Empty text, or digits beyond int range, fail TryParse and leave number at 0.
			int.TryParse(Utils.RemoveCharNotNumber(InputMoneyLabel.Text), out var number);
			InputMoneyLabel.Model = number;

			// A zero amount clears the field instead of showing a formatted 0.
			if (number == 0)
			{
				InputMoneyLabel.Text = string.Empty;
			}
			else
			{
				InputMoneyLabel.Text = Utils.FormatNumber(number);
			}

			ValidateRemainMoney();
		}

		private void OnItemListClick(object obj)
		{
			// Only record taps that carry item data are handled; other item types are ignored.
			if (obj is not ItemTappedEventArgs { ItemType: ItemType.Record, ItemData: { } } args) return;
			var item = args.ItemData.CastObject<WalletRechargeItem>();
			var money = item.Money;
			InputMoneyLabel.Model = money;
			InputMoneyLabel.Text = Utils.FormatNumber(money);
			ValidateRemainMoney();
		}

		private void ValidateRemainMoney()
		{
			// Strict comparison, so an amount equal to the balance is accepted. With a balance of
			// 1,000,000, an amount of 1,000,000 is not an error but 1,000,001 is.
			InputMoneyLabel.IsError = InputMoneyLabel.Model > AccountBalance.Model;
		}

		private async void ValidateReceiverExecute()
		{
			// Avoids a server call when no phone has been entered.
			if (string.IsNullOrEmpty(ReceiverPhoneLabel.Text))
			{
				Toast.Show(Strings.PleaseEnterReceiverPhoneNumber);
				return;
			}
			
			_process.ValidateCardToGift();
		}

		private async void GiftMoneyExecute()
		{
			// Checks run in order: balance, then non-zero amount, then a validated receiver.
			if (InputMoneyLabel.IsError)
			{
				Toast.Show(Strings.NotEnoughBalance);
				return;
			}

			if (InputMoneyLabel.Model == 0)
			{
				Toast.Show(Strings.PleaseEnterMoneyAmount);
				return;
			}
			
			// A mismatch means the phone was never validated or changed afterwards. The dialog
			// offers validation, but the gift itself is not sent; the user must tap again.
			if (string.IsNullOrEmpty(ReceiverPhoneLabel.Text) || !ReceiverPhoneLabel.Text.Equals(ReceiverPhoneLabel.Model))
			{
				await UnitDialog.Get()
					.SetMessage(Strings.UpdateNewReceiver)
					.SetAcceptAction(popup => { ValidateReceiverExecute(); })
					.Show();
				return;
			}

			// Shows "name phone" when the server returned a name, otherwise just the phone.
			var receiver = !string.IsNullOrEmpty(ReceiverName)
				? $"{ReceiverName} {ReceiverPhoneLabel.Text}"
				: ReceiverPhoneLabel.Text ?? "";

			var message = string.Format(Strings.GiftMoneyConfirmNotify, InputMoneyLabel.Text, receiver);

			// Payment starts only after the user accepts this confirmation.
			await PairDialog.Get()
				.SetMessage(message)
				.SetAcceptAction(async popup => { _process.PayCardToGiftCust(); }).Show();
		}

		// Chọn danh bạ
		private async void OpenContactExecute()
		{
			try
			{
				// Checks the contacts permission first, then requests it, and only then falls back
				// to a dialog pointing to the app settings.
				if (await Xamarin.Essentials.Permissions.CheckStatusAsync<Xamarin.Essentials.Permissions.ContactsRead>() == PermissionStatus.Granted)
				{
					PickContactAsync();
					return;
				}

				if (await Xamarin.Essentials.Permissions.RequestAsync<Xamarin.Essentials.Permissions.ContactsRead>() == PermissionStatus.Granted)
				{
					PickContactAsync();
					return;
				}

				await UnitDialog.Get()
					.SetAcceptLabel(Strings.Settings)
					.SetMessage(Strings.ContactListReadRequest)
					.SetAcceptAction(popup => { NativeHelperService.Current.OpenAppSetting(""); })
					.Show();
			}
			catch (Exception)
			{
				// ignore
			}
		}

		/// <summary>
		/// Opens the system contact picker; a cancelled pick returns null and changes nothing.
		/// </summary>
		private async void PickContactAsync()
		{
			try
			{
				var contact = await Contacts.PickContactAsync();
				if (contact == null) return;
				// Only the contact's first phone number is used.
				var str = contact.Phones?.FirstOrDefault()?.PhoneNumber;
				// Clearing Model makes the new number count as unvalidated in GiftMoneyExecute.
				ReceiverPhoneLabel.Model = null;
				ReceiverPhoneLabel.Text = Utils.RemoveCharNotNumber(str);
			}
			catch (Exception)
			{
				// ignore
			}
		}

		/// <summary>
		/// Sets the balance used by ValidateRemainMoney. IsError is not recomputed here; it is
		/// refreshed on the next amount change or list tap.
		/// </summary>
		public void UpdateParam(MemberCardV4Model model)
		{
			AccountBalance.Model = model.CurrentMoney;
			AccountBalance.Text = Utils.FormatMoney(model.CurrentMoney);
		}

		/// <summary>
		/// Base server flow. It holds a back-reference to the view model so it can read inputs and
		/// write results.
		/// </summary>
		private class GiftMoneyProcess
		{
			protected readonly GiftMoneyPageViewModel ViewModel;

			public GiftMoneyProcess(GiftMoneyPageViewModel viewModel)
			{
				ViewModel = viewModel;
			}

			public virtual async void ValidateCardToGift()
			{
				ViewModel.WaitState = WaitViewState.WaitForLoadingData;

				var validateCardToGiftRequest = new ValidateCardToGiftRequest()
				{
					Mobile = ViewModel.ReceiverPhoneLabel.Text,
					UserName = SessionStore.User.Phone,
					Password = SessionStore.User.Password
				};

				// A null response, or a status other than Success, is routed to OnError. The
				// message shown falls back from Data.Message to Message to a default string.
				await new ValidateCardToGiftController()
					.OnSubscribe(validateCardToGiftRequest)
					.IsError(response => response == null || response.Data?.Status != CardPaymentStatus.Success)
					.OnError((i, response) =>
					{
						ViewModel.WaitState = WaitViewState.Error;

						var message = response?.Data?.Message;

						if (string.IsNullOrEmpty(message))
						{
							message = response?.Message;
						}

						if (string.IsNullOrEmpty(message))
						{
							message = Strings.CheckReceiverInfoFailed;
						}
						
						Toast.Show(message);
					})
					.OnComplete(response =>
					{
						// Stores the server's name and serial; the serial is later sent as
						// DestinateSerial. Text is set to the same mobile as Model so the match
						// check in GiftMoneyExecute passes.
						ViewModel.ReceiverName = response.CustomerName;
						ViewModel.Serial = response.Serial;
						ViewModel.WaitState = WaitViewState.Normal;
						ViewModel.ReceiverPhoneLabel.Model = response.Mobile;
						ViewModel.ReceiverPhoneLabel.Text = ViewModel.ReceiverPhoneLabel.Model;
					});
			}

			public virtual async void PayCardToGiftCust()
			{
				// Credentials come from the session. CompanyId is the first company's key, or 0
				// when the session has no companies.
				var request = new CustCardGiftMoneyRequest
				{
					Password = SessionStore.User.Password,
					UserName = SessionStore.User.Name,
					CompanyId = SessionStore.Current.Companies?.FirstOrDefault()?.CompanyKey ?? 0,
					Mobile = SessionStore.User.Phone,
					Amount = ViewModel.InputMoneyLabel.Model,
					DestinateMobile = ViewModel.ReceiverPhoneLabel.Text,
					DestinateSerial = ViewModel.Serial,
					Note = ViewModel.Note
				};
				
				// A completed response can still report failure through Success; that case shows
				// the same fallback message as OnError.
				await new CustCardGiftMoneyController()
					.OnSubscribe(request)
					.IsWaiting()
					.OnError((i, response) =>
					{ 
						Toast.Show(string.IsNullOrEmpty(response.Message) ? Strings.GiftMoneyFailed : response.Message);
					})
					.OnComplete(async response =>
					{
						if (response.Success)
						{
							await UnitDialog.Get()
								.SetMessage(Strings.GiftMoneySucceeded)
								.SetAcceptAction(p =>
								{
									// Accepting the success dialog leaves the page.
									PageMap.Back();
								})
								.Show();
						}
						else
						{
							Toast.Show(string.IsNullOrEmpty(response.Message) ? Strings.GiftMoneyFailed : response.Message);
						}
					});
			}
		}

		/// <summary>
		/// Same flow as the base process, but built on the Cust request and controller types.
		/// </summary>
		private class GiftMoneyV2Process : GiftMoneyProcess
		{
			public GiftMoneyV2Process(GiftMoneyPageViewModel viewModel) : base(viewModel)
			{
				
			}
			
			/// <summary>
			/// Mirrors the base validation, including the error-message fallback and the Model/Text
			/// sync, using ValidateCardToGiftCust types.
			/// </summary>
			public override async void ValidateCardToGift()
			{
				ViewModel.WaitState = WaitViewState.WaitForLoadingData;

				var validateCardToGiftRequest = new ValidateCardToGiftCustRequest()
				{
					Mobile = ViewModel.ReceiverPhoneLabel.Text,
					UserName = SessionStore.User.Phone,
					Password = SessionStore.User.Password
				};

				await new ValidateCardToGiftCustController()
					.OnSubscribe(validateCardToGiftRequest)
					.IsError(response => response == null || response.Data?.Status != CardPaymentStatus.Success)
					.OnError((i, response) =>
					{
						ViewModel.WaitState = WaitViewState.Error;

						var message = response?.Data?.Message;

						if (string.IsNullOrEmpty(message))
						{
							message = response?.Message;
						}

						if (string.IsNullOrEmpty(message))
						{
							message = Strings.CheckReceiverInfoFailed;
						}
						
						Toast.Show(message);
					})
					.OnComplete(response =>
					{
						ViewModel.ReceiverName = response.CustomerName;
						ViewModel.Serial = response.Serial;
						ViewModel.WaitState = WaitViewState.Normal;
						ViewModel.ReceiverPhoneLabel.Model = response.Mobile;
						ViewModel.ReceiverPhoneLabel.Text = ViewModel.ReceiverPhoneLabel.Model;
					});
			}

			/// <summary>
			/// Same request fields and result handling as the base payment, sent through
			/// PayCardToGiftCustController.
			/// </summary>
			public override async void PayCardToGiftCust()
			{
				var request = new PayCardToGiftCustRequest
				{
					Password = SessionStore.User.Password,
					UserName = SessionStore.User.Name,
					CompanyId = SessionStore.Current.Companies?.FirstOrDefault()?.CompanyKey ?? 0,
					Mobile = SessionStore.User.Phone,
					Amount = ViewModel.InputMoneyLabel.Model,
					DestinateMobile = ViewModel.ReceiverPhoneLabel.Text,
					DestinateSerial = ViewModel.Serial,
					Note = ViewModel.Note
				};
				
				await new PayCardToGiftCustController()
					.OnSubscribe(request)
					.IsWaiting()
					.OnError((i, response) =>
					{ 
						Toast.Show(string.IsNullOrEmpty(response.Message) ? Strings.GiftMoneyFailed : response.Message);
					})
					.OnComplete(async response =>
					{
						if (response.Success)
						{
							await UnitDialog.Get()
								.SetMessage(Strings.GiftMoneySucceeded)
								.SetAcceptAction(p =>
								{
									PageMap.Back();
								})
								.Show();
						}
						else
						{
							Toast.Show(string.IsNullOrEmpty(response.Message) ? Strings.GiftMoneyFailed : response.Message);
						}
					});
			}
		}

	}
}
