/*
 * Edits the passenger for a ride booked on someone else's behalf: a name, a phone number checked
 * as it is typed, and whether the card pays. UpdateParam must run before the commands are used,
 * because cancel reads its model. It copies the model into the fields and then asks the
 * card-balance service, whose reply sets the pay-with-card checkbox. Accept validates the number,
 * confirms it in a dialog and hands a new User to the caller's AcceptAction, and the confirmed
 * cancel runs CancelAction before going back.
 */
using System;
using System.Linq;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Utilities;
using Shared.Connect.Controller.Wallet;
using Shared.Core.Constant;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Xamarin.Essentials;

namespace Shared.Business.Components.Home.Confirm.BookOtherUser
{
	using Permissions = Xamarin.Essentials.Permissions;
	public class BookForOtherPageViewModel : ViewModel
	{
		private BookForOtherParam _param;
		private string _passengerName;
		private EntryRequireViewModel _phoneNumber;
		private CheckBoxViewModel _payWithCard;
		private bool _isEditable;

		public DelegateCommand AcceptCommand { get; set; }
		public DelegateCommand CancelCommand { get; set; }
		public DelegateCommand OpenContactCommand { get; set; }

		public bool IsEditable { get => _isEditable; set => SetProperty(ref _isEditable, value); }

		public string PassengerName { get => _passengerName; set => SetProperty(ref _passengerName, value); }

		public EntryRequireViewModel PhoneNumber { get => _phoneNumber; set => SetProperty(ref _phoneNumber, value); }

		public CheckBoxViewModel PayWithCard { get => _payWithCard; set => SetProperty(ref _payWithCard, value); }

		public BookForOtherPageViewModel()
		{
			OpenContactCommand = new DelegateCommand(OpenContactExecute);
			AcceptCommand = new DelegateCommand(AcceptExecute);
			CancelCommand = new DelegateCommand(CancelExecute);

			var phoneNumber = new EntryRequireViewModel();
			phoneNumber.TextChangeExecute = OnPhoneNumberChange;
			PhoneNumber = phoneNumber;

			var payWithCard = new CheckBoxViewModel();
			payWithCard.Command = new DelegateCommand(ChangePayWithCard);
			// Hidden until UpdateCardInfo gets the card status.
			payWithCard.IsVisible = false;
			PayWithCard = payWithCard;
		}

		private void OnPhoneNumberChange(string obj)
		{
			// Flags the entry on every change; this only marks the field, and AcceptExecute runs
			// its own checks.
			PhoneNumber.IsError = !PhoneNumberUtils.IsVnPhoneNumber(PhoneNumber.Text);
		}

		private void ChangePayWithCard()
		{
			// Taps do nothing while the checkbox is disabled, which UpdateCardInfo sets when the
			// card status is not Created.
			if (!PayWithCard.IsEnable)
			{
				return;
			}

			PayWithCard.IsChecked = !PayWithCard.IsChecked;
		}

		private async void OpenContactExecute()
		{
			try
			{
				var status = await Permissions.CheckStatusAsync<Permissions.ContactsRead>();
				if (status == PermissionStatus.Granted)
				{
					// PickContactAsync is async void, so it is not awaited and its own catch
					// handles its failures.
					PickContactAsync();
					return;
				}

				status = await Permissions.RequestAsync<Permissions.ContactsRead>();
				if (status == PermissionStatus.Granted)
				{
					PickContactAsync();
				}
				else
				{
					// Permission refused: the dialog's accept button opens the app settings so the
					// user can grant contact access there.
					await UnitDialog.Get()
						.SetAcceptLabel(Strings.Settings)
						.SetMessage(Strings.ContactListReadRequest)
						.SetAcceptAction(popup => { NativeHelperService.Current.OpenAppSetting(""); })
						.Show();
				}
			}
			catch (Exception)
			{
				// Any failure while checking or requesting permission ends here, with a different
				// message on iOS than on other platforms.
				Toast.Show(Utils.iOS ? "Lỗi mở danh bạ: bạn hãy kiểm tra đã cấu hình quyền danh bạ hay chưa?" : "Lỗi: Mở danh bạ");
			}
		}

		private async void PickContactAsync()
		{
			try
			{
				var contact = await Contacts.PickContactAsync();
				if (contact == null)
				{
					return;
				}

				// Takes only the contact's first number; with no numbers this is null before
				// non-digits are stripped.
				var phoneNumber = contact.Phones?.FirstOrDefault()?.PhoneNumber;
				PhoneNumber.Text = Utils.RemoveCharNotNumber(phoneNumber);
				PassengerName = UiUtils.GetContactDisplayName(contact);
			}
			catch (Exception)
			{
				Toast.Show("Lỗi: Không lấy được danh bạ");
			}
		}

		private async void CancelExecute()
		{
			// Goes straight back when the passed-in model had no phone; otherwise it asks first,
			// and only accepting that dialog runs CancelAction.
			if (string.IsNullOrWhiteSpace(_param.Model.Phone))
			{
				PageMap.Back();
				return;
			}

			await PairDialog.Get()
				.SetTitle(Strings.CancelBookForOtherInfo)
				.SetMessage(Strings.CancelBookForOtherConfirm)
				.SetCancelAction(popup => { PageMap.Back(); })
				.SetAcceptAction(popup =>
				{
					_param?.CancelAction?.Invoke();
					PageMap.Back();
				})
				.Show();
		}

		private async void AcceptExecute()
		{
			// Both checks must pass before the confirmation dialog: a required non-blank number,
			// then PhoneNumberUtils.IsValid on the trimmed text, which reports its error through
			// the toast callback.
			if (PhoneNumber.IsRequiredInput && string.IsNullOrWhiteSpace(PhoneNumber.Text))
			{
				Toast.Show(Strings.UserRegisterPhoneEmpty);
				return;
			}

			if (!PhoneNumberUtils.IsValid(PhoneNumber.Text?.Trim(), error => { Toast.Show(Strings.AccountsPatternPhone); }))
			{
				return;
			}

			var message = new System.Text.StringBuilder();
			message.Append(Strings.BookForOtherConfirmSpanText);
			message.Append(PhoneNumber.Text);
			message.Append(", ");
			// The message ends with the phone number and then either the card-payment label or the
			// customer-pays label.
			var customerPay = PayWithCard.IsChecked ? Strings.PayWithCardLabel : Strings.CustomerPay;
			message.Append(customerPay);

			await PairDialog.Get()
				.SetTitle(Strings.BookForOtherConfirm)
				.SetMessage(message.ToString())
				.SetAcceptAction(popup =>
				{
					// Builds a fresh User from the current fields instead of changing param.Model.
					_param?.AcceptAction?.Invoke(new User
					{
						Phone = PhoneNumber.Text,
						Name = PassengerName,
						IsPayWithCard = PayWithCard.IsChecked
					});
				})
				.Show();
		}

		public void UpdateParam(BookForOtherParam param)
		{
			_param = param;
			// A null model is replaced by an empty User, so CancelExecute can read its Phone.
			param.Model ??= new User();
			PayWithCard.IsChecked = param.Model.IsPayWithCard;
			IsEditable = param.IsEditable;
			PassengerName = param.Model.Name;
			PhoneNumber.Text = param.Model.Phone;
			// Makes the number mandatory for AcceptExecute's empty check.
			PhoneNumber.IsRequiredInput = true;

			UpdateCardInfo();
		}

		private async void UpdateCardInfo()
		{
			var request = new CustGetCardBalanceRequest
			{
				Mobile = SessionStore.User.Phone,
				Password = SessionStore.User.Password
			};

			await new CustGetCardBalanceController()
				.IsWaiting(true)
				.OnSubscribe(request)
				.OnError((code, response) => { })
				.OnComplete(response =>
				{
					// When the status is Created, the box is checked, enabled and hidden; for any
					// other status it is unchecked, disabled and shown.
					PayWithCard.IsChecked = response.Status == Connect.Controller.Card.CardPaymentStatus.Created;
					PayWithCard.IsVisible = !(response.Status == Connect.Controller.Card.CardPaymentStatus.Created);
					PayWithCard.IsEnable = response.Status == Connect.Controller.Card.CardPaymentStatus.Created;
				});
		}
	}

	public class BookForOtherParam
	{
		public User Model { get; set; }
		public Action<User> AcceptAction { get; set; }
		public Action CancelAction { get; set; }
		/// <summary>
		/// Defaults to true when the caller does not set it.
		/// </summary>
		public bool IsEditable { get; set; } = true;
	}
}
