/*
 * Runs a form that registers a member card. The constructor builds the field view models,
 * UpdateParam fills them from a CreateMemberCardParam or from the session user, and AcceptCommand
 * validates the fields and sends a register request. UpdateParam should run before the date field
 * is tapped, because the tap handler reads _datePicker, which is null until then. The server's
 * AuthenType then decides what happens next: an OTP bottom sheet, a success popup followed by
 * navigating back, or a toast.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Shared.Business.Components.Register;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.Account.Model;
using Shared.Connect.Controller.Card;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Shared.Core.Widget.datepicker;
using Color = Xamarin.Forms.Color;

namespace Shared.Business.Components.MemberCard.AssociateCard
{
    public class CreateMemberCardViewModel : ViewModel
    {
        public AssociateMemberCardProperty Property { get; set; }
        public DelegateCommand AcceptCommand { get; set; }
        public CreateMemberCardParam Param { get; set; }
        private string _textBtn;

        public string TextBtn
        {
            get => _textBtn;
            set => SetProperty(ref _textBtn, value);
        }

        public CreateMemberCardViewModel()
        {
            Property = new AssociateMemberCardProperty()
            {
                MemberName = new EntryRequireViewModel(),
                DateOfBirth = new EntryDateTimeViewModel(()=>ShowDatePicker(_datePicker)),
                GenderType  = RegisterUtils.CreateNameTypeComboBox(true),
                Email = new EntryRequireViewModel(),
            };
            AcceptCommand = new DelegateCommand(AcceptExecute);
        }

        private SfDatePicker _datePicker;
        public void UpdateParam(CreateMemberCardParam param,SfDatePicker datePicker)
        {
            _datePicker = datePicker;
            var getUser = SessionStore.User;

            Param = param;
            // ?? falls back only on null, so an empty string in Param is kept as it is.
            Property.MemberName.Text = Param.CustomerName ?? getUser.Name;
            
            Property.PhoneNumber = Param.PhoneNumber ?? getUser.Phone;
            
            Property.Email.Text = Param.Email ?? getUser.Email;

            // Gender is always taken from the session user, never from Param. FirstOrDefault
            // leaves the selection null when no item matches.
            Property.GenderType.SelectedItem =
                Property.GenderType.DataSource.FirstOrDefault(model =>
                    model.Model == SessionStore.User.Gender);

            var t = Property.DateOfBirth;
            // A Birthday of 0 or below counts as unset, and the session user's DateOfBirth, read
            // as seconds, is used instead.
            t.DateTime = Param.Birthday > 0 ? 
                DateTimeExtender.Second2DateTime(Param.Birthday) : DateTimeExtender.Second2DateTime((long)getUser.DateOfBirth);
            // A resolved date shows as formatted black text; otherwise the field is cleared and
            // shown in the gray placeholder color.
            if (t.DateTime.HasValue)
            {
                t.Text = DateOfBirthUtils.FormatBirth((DateTime)t.DateTime);
                t.TextColor = Color.Black;
            }
            else
            {
                t.Text = string.Empty;
                t.TextColor = Colors.GalteTixColorGray;
            }
        }
        
        private void ShowDatePicker(SfDatePicker datePicker)
        {
            // The picker opens on the current birth date, or on the date 18 years before today
            // when none is set. The callback writes both the DateTime and the displayed text so
            // the two stay in step.
            datePicker?.Show(Property.DateOfBirth.DateTime ?? (DateTime.Now.AddYears(-18)), (ObservableCollection<object> date) =>
            {
                var selectedDate = datePicker.GetDateTimeSelected(date);
                Property.DateOfBirth.DateTime = selectedDate;
                Property.DateOfBirth.Text = DateOfBirthUtils.FormatBirth(selectedDate);
            });
        }

        private async void AcceptExecute()
        {
            // Returns without sending anything when validation fails.
            if (!Property.IsValidate()) return;
            var request = new RegisterMemberCardRequest()
            {
                Email = Property.Email.Text,
                MemberName = Property.MemberName.Text,
                Gender = Property.GenderType.SelectedItem.Model,
                PhoneNumber = Property.PhoneNumber,
                DateOfBirth = Property.DateOfBirth.GetCurrentSeconds(),
                CallApi = StatusCallApi.Create,
            };
            await new RegisterMemberCardController()
                .IsWaiting().OnSubscribe(request)
                .OnError((i,response) =>
                {
                    // The lambda supplies CreateCardFail as the fallback text for the toast.
                    Toast.Show(response.GetErrorMessage(() => Strings.CreateCardFail));
                }).OnResponseData( async response =>
                {
                    // The card details come from the response, while the personal fields are
                    // copied from the request that was sent.
                    if(response.AuthenType == OtpVerification.ByOtp)
                    {
                        await BottomDialog.Get()
                            .SetTitle(Strings.ConfirmRegister)
                            .SetCloseWhenBackgroundIsClicked(false)
                            .ShowView(new ValidateOtpCardView(new ValidateOtpCardParam()
                            {
                                CardClass = response.CardClass,
                                CardType = response.CardType,
                                ConfirmMethod = response.ConfirmMethod,
                                CustomerName = response.CustomerName,
                                OtpTimeOut = response.OtpTimeOut,
                                PhoneNumber = request.PhoneNumber,
                                Email = request.Email,
                                Gender = request.Gender,
                                DateOfBirth = request.DateOfBirth
                            }));
                    }
                    else if(response.AuthenType == OtpVerification.NotVerification)
                    {
                        // Clicking the background does not close the popup, so accepting it is the
                        // only way out. Accepting dismisses the popup and then navigates back, in
                        // that order.
                        UnitDialog.Get().SetCloseWhenBackgroundIsClicked(false)
                            .SetMessage(Strings.CreateCardSuccess)
                            .SetAcceptAction(async popup =>
                        {
                            await LfPopupPage.DismissAsync();
                            await PageMap.GoBack();
                        }).ShowAsync();
                    }
                    else
                    {
                        // Any other AuthenType value only shows a toast.
                        Toast.Show(Strings.FeatureIsBeingDeveloped);
                    }
                });
        }
    }
}
