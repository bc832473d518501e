/*
 * View model for a screen that links the signed-in app account to a membership card. UpdateParam
 * must run before the form is used: it stores the date picker and card parameters, then fills the
 * fields from the card, falling back to the session user for name and email. Tapping the
 * date-of-birth field opens the stored picker through a lambda set up in the constructor.
 * AcceptCommand validates the form and sends an association request with the session credentials.
 * On success it opens the member card page and trims the back stack; otherwise it goes back and
 * shows a dialog.
 */
using System;
using System.Linq;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.Card;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Shared.Core.Widget.datepicker;
using Shared.Business.Components.Register;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Xamarin.Forms;

#nullable enable

namespace Shared.Business.Components.MemberCard.AssociateCard
{
    public class AssociateMemberCardViewModel
        : Core.MVVM.ViewModel
    {
        public AssociateMemberCardProperty Property { get; set; }
        public DelegateCommand AcceptCommand { get; set; }
        public AssociateMemberCardParam? Param { get; set; }

        private string? _serialNumber;

        public string? SerialNumber
        {
            get => _serialNumber;
            set => SetProperty(ref _serialNumber, value);
        }
        /// <summary>
        /// Null until UpdateParam stores it, so a date-of-birth tap before then opens nothing,
        /// because ShowDatePicker uses a null-conditional call.
        /// </summary>
        private SfDatePicker? _datePicker;

        public AssociateMemberCardViewModel()
        {
            // The DateOfBirth lambda reads _datePicker when it is tapped, not when it is built, so
            // the picker handed in later by UpdateParam is the one shown.
            Property = new AssociateMemberCardProperty()
            {
                MemberName = new EntryRequireViewModel(),
                DateOfBirth = new EntryDateTimeViewModel(() => { ShowDatePicker(_datePicker); }),
                ExpireDate = new EntryDateTimeViewModel(),
                GenderType = RegisterUtils.CreateNameTypeComboBox(true),
                Email = new EntryRequireViewModel()
            };
            AcceptCommand = new DelegateCommand(AcceptExecute);
        }

        public void UpdateParam(AssociateMemberCardParam param, SfDatePicker datePicker)
        {
            _datePicker = datePicker;
            var user = SessionStore.User;
            Param = param;

            // Param.AssociatingCard must be set; every line below reads it without a null check.
            SerialNumber = Param.AssociatingCard!.Serial;


            Property.MemberName!.Text = !string.IsNullOrWhiteSpace(Param.AssociatingCard!.PartnerName)
                ? Param.AssociatingCard.PartnerName
                : user.Name;
            Property.Email!.Text = !string.IsNullOrWhiteSpace(Param.AssociatingCard.Email)
                ? Param.AssociatingCard.Email
                : user.Email;

            // The gender item is matched to the session user's gender; if no item matches,
            // FirstOrDefault gives null and nothing is selected.
            Property.GenderType!.SelectedItem = Property.GenderType.DataSource!.FirstOrDefault(model =>
                model.Model == SessionStore.User.Gender);
            Property.LimitMoney = Param.AssociatingCard.LimitMoney;
            Property.PhoneNumber = SessionStore.User.Phone;
            // Postpaid cards show their limit and prepaid cards their current balance; any other
            // method also falls back to the current balance.
            Property.StrMoney = Utils.FormatVndMoney(Param.AssociatingCard.PaidMethod switch
            {
                CardPaidMethod.Postpaid => Param.AssociatingCard.LimitMoney,
                CardPaidMethod.Prepaid => Param.AssociatingCard.CurrentMoney,
                _ => Param.AssociatingCard.CurrentMoney
            });
            // Unknown methods are labelled prepaid, which fits the balance chosen for them above.
            Property.PaidMethodText = Param.AssociatingCard.PaidMethod switch
            {
                CardPaidMethod.Postpaid => Core.Resources.Strings.PostpaidCard,
                CardPaidMethod.Prepaid => Core.Resources.Strings.PrepaidCard,
                _ => Core.Resources.Strings.PrepaidCard
            };
            var entryDateTimeViewModel = Property.ExpireDate!;
            // ExpireDate holds seconds; a value of 0 or below means no date, so the field is left
            // blank in gray instead of black text.
            entryDateTimeViewModel.DateTime = Param.AssociatingCard.ExpireDate > 0
                ? Param.AssociatingCard.ExpireDate.Second2DateTime()
                : (DateTime?)null;
            if (entryDateTimeViewModel.DateTime != null)
            {
                entryDateTimeViewModel.Text =
                    DateOfBirthUtils.FormatBirth(entryDateTimeViewModel.DateTime.Value);
                entryDateTimeViewModel.TextColor = Color.Black;
            }
            else
            {
                entryDateTimeViewModel.Text = string.Empty;
                entryDateTimeViewModel.TextColor = Colors.GalteTixColorGray;
            }
        }
        
        void ShowDatePicker(SfDatePicker? datePicker)
        {
            // With no birth date chosen yet, the picker opens 18 years before today. The callback
            // sets both the DateTime and its formatted Text, so the two stay in step.
            datePicker?.Show(Property.DateOfBirth!.DateTime ?? DateTime.Now.AddYears(-18), date =>
            {
                var dateTimeSelected = datePicker.GetDateTimeSelected(date);
                Property.DateOfBirth!.DateTime = dateTimeSelected;
                Property.DateOfBirth!.Text = DateOfBirthUtils.FormatBirth(dateTimeSelected);
            });
        }

        /// <summary>
        /// async void is used because the method is the handler for a DelegateCommand; nothing is
        /// sent if validation fails.
        /// </summary>
        private async void AcceptExecute()
        {
            if (!IsValidate()) return;

            // Mobile and password come from the session user, not from the form.
            var request = new AssociateAppToCardRequest
            {
                Serial = Param!.AssociatingCard!.Serial,
                MemberName = Property.MemberName!.Text,
                IsAssociateToCard = true,
                Mobile = SessionStore.User.Phone,
                Password = SessionStore.User.Password
            };

            await new AssociateAppToCardController()
                .IsWaiting()
                .OnSubscribe(request)
                .OnError((i, response) =>
                {
                    // The server's error text is shown, with CreateCardFail supplied as the
                    // default text.
                    Toast.Show(response.GetErrorMessage(Core.Resources.Strings.CreateCardFail),
                        ToastDuration.Short);
                })
                .OnResponseData(response =>
                {
                    if (response.Status == CardPaymentStatus.Success)
                    {
                        PageMap.ShowMemberCardPage(new MemberCardParam
                        {
                            Message = response.Message,
                            AssociateCard = response.AssociateCard
                        });
                        // After the member card page is shown, the previous page is removed once,
                        // or twice when IsFromListPage is set, so that Back skips the association
                        // flow.
                        NavigationUtils.RemovePreviousPage();
                        if (Param.IsFromListPage)
                        {
                            NavigationUtils.RemovePreviousPage();
                        }
                    }
                    else
                    {
                        // On a non-success status the page goes back first, then a dialog shows
                        // the server message; its cancel button opens the call popup.
                        PageMap.Back();
                        PairDialog.Get()
                            .SetMessage(response.Message)
                            .SetCancelLabel(Core.Resources.Strings.BtnCall)
                            .SetCancelAction(popup => { PageMap.ShowCallPopup(); })
                            .ShowAsync();
                    }
                });
        }

        private bool IsValidate()
        {
            // Both error flags are cleared first so that highlights from an earlier attempt don't
            // linger. The checks stop at the first failure, so at most one toast shows.
            Property.MemberName!.IsError = false;
            Property.Email!.IsError = false;

            if (string.IsNullOrWhiteSpace(Property.MemberName!.Text))
            {
                Toast.Show(Core.Resources.Strings.ValidateMemberName, ToastDuration.Short);
                Property.MemberName.IsError = true;
                return false;
            }

            // Email is optional: a blank value passes, but a value such as "abc" fails.
            if (!string.IsNullOrWhiteSpace(Property.Email!.Text) && !EmailUtils.IsEmail(Property.Email!.Text))
            {
                Toast.Show(Core.Resources.Strings.ValidateCorrectEmail, ToastDuration.Short);
                Property.Email!.IsError = true;
                return false;
            }

            return true;
        }
    }
}
