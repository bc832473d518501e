/*
 * Drives the trip cancel page. It shows driver and route details from the booking, loads cancel
 * reasons into radio items, and lets the user pick one reason or type their own, never both. On
 * confirm, it passes the reason to the caller's callback and navigates back. UpdateParam has to
 * run before any command is used, because every booking read goes through the stored parameter.
 * DataSet and OtherReason are the shared selection state that the selection, input and cancel
 * methods keep consistent.
 */
using System;
using System.Linq;
using Shared.Business.Popups;
using Shared.Business.Storage;
using Shared.Business.Languages;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Shared.Connect.Tcp.Writer;
using Syncfusion.DataSource.Extensions;
using Shared.Connect.Constant;
using Shared.Business.Components.Home.Main;

namespace Shared.Business.Components.Home.ViewCar
{
    public class TripCancelPageViewModel : WaitListViewViewModel<RadioListItem<string>>
    {
        private TripCancelPageParam _param;
        /// <summary>
        /// Reads through _param, so this is only valid after UpdateParam has run.
        /// </summary>
        private ActiveBookedStore ActiveBooked => _param.ActiveBooked;
        public DriverInfoProperty Property { get; set; }
        public DelegateCommand CancelTripCommand { get; }
        public DelegateCommand<RadioListItem<string>> SelectReasonCommand { get; set; }
        public DelegateCommand CallDriverCommand { get; set; }
        private string _sourceAddress;

        public string SourceAddress
        {
            get { return _sourceAddress; }
            set { SetProperty(ref _sourceAddress, value); }
        }

        private string _dstAddress;

        public string DstAddress
        {
            get { return _dstAddress; }
            set { SetProperty(ref _dstAddress, value); }
        }

        private string _paymentMethod;

        public string PaymentMethod
        {
            get { return _paymentMethod; }
            set { SetProperty(ref _paymentMethod, value); }
        }

        public CheckBoxViewModel OtherReason { get; set; }

        public TripCancelPageViewModel()
        {
            Property = new DriverInfoProperty();
            CancelTripCommand = new DelegateCommand(CancelTripExecute);
            SelectReasonCommand = new DelegateCommand<RadioListItem<string>>(SelectReasonExecute);
            CallDriverCommand = new DelegateCommand(() => Utils.CallPhone(ActiveBooked?.DriverInfo?.Phone));
            // Tapping the free-text option opens the input popup instead of toggling directly.
            OtherReason = new CheckBoxViewModel(ShowInputEntryDialog);
        }

        public void UpdateParam(TripCancelPageParam param)
        {
            _param = param;
            // Driver info is filled synchronously. The reason list loads in the background, so
            // UpdateParam returns before the reasons arrive.
            UpdateDriverInfo();
            UpdateReasonCancelList();
        }

        private async void UpdateReasonCancelList()
        {
            // Stays in Wait until OnFinish switches the view to Success.
            WaitState = WaitViewState.Wait;
            var request = new GetCancelReasonRequest()
            {
                CommandSource = CommandSource.CustomerApp,
                CommandGroupType = CommandGroupType.OrderTrip
            };
            await new GetCancelReasonController().OnSubscribe(request)
                .IsError(response => response.Data.Models.Empty())
                .OnError(async (code, response) =>
                {
                    UpdateReasonCancelListSucceed(SessionStore.Current.ReasonCancelList);
                })
                .OnFinish(async () =>
                {
                    WaitState = WaitViewState.Success;
                })
                .OnComplete(response =>
                {
                    // Caches a successful list so that later failed or empty loads can fall back
                    // to it.
                    SessionStore.Current.ReasonCancelList = response.Models;
                    UpdateReasonCancelListSucceed(response.Models);
                });
        }
        
        private void UpdateDriverInfo()
        {
            // An empty DriverInfo stands in for a missing one, so the field reads below yield
            // nulls instead of throwing.
            var driverInfo = ActiveBooked.DriverInfo ?? new Models.DriverInfo();
            Property.DriverName = driverInfo.Name;
            Property.VehiclePlate = ActiveBooked.VehicleInfo?.VehiclePlate;
            Property.VehicleType = driverInfo.VehicleName;
            // Falls back to the bundled user icon when the avatar link is not a valid image path.
            Property.LinkAvatar = !Utils.IsValidImagePath(driverInfo.AvatarLink) ? Core.Resources.Images.IcUserMenu : driverInfo.AvatarLink;
            Property.RatingNumber = BookingUtils.FormatRating(driverInfo.Rating);
            SourceAddress = ActiveBooked.SrcAddress.FormattedAddress;
            DstAddress = ActiveBooked.DstAddress?.FormattedAddress;
            // Non-cash bookings show their localized payment method name, and cash bookings show
            // the generic payment title.
            PaymentMethod = ActiveBooked.IsPaymentNotCash ? ActiveBooked.OrderTrip.PaymentMethodName.GetLang() : Strings.BookPaymentTitle;
        }
        
        private void UpdateReasonCancelListSucceed(System.Collections.Generic.List<CancelReason> list)
        {
            // An empty list leaves the current DataSet untouched, so earlier items stay on screen.
            if (list.Empty()) return;
            var source = list.Select(item => new RadioListItem<string>
            {
                Key = item.ReasonId,
                Value = item.ReasonDes
            }).ToObservableCollection();
            DataSet = source;
        }

        private void SelectReasonExecute(RadioListItem<string> t)
        {
            // Tapping an already checked reason clears it and leaves nothing selected.
            if (t.Checked)
            {
                t.Checked = false;
                return;
            }
            // Choosing a listed reason discards any typed reason, keeping the two choices
            // exclusive.
            OtherReason.IsChecked = false;
            OtherReason.Text = string.Empty;
            foreach (var item in DataSet)
            {
                item.Checked = item.Key == t.Key;
            }
        }
        
        private async void ShowInputEntryDialog()
        {
            // The popup title comes from the active booking's resource when it has one, and the
            // popup opens with the current text filled in.
            await LfPopupPage.Show(new EditorPopupPage(new EditorPopupParam(SessionStore.ActiveBooked?.Resource?.EntryReasonCancel ?? Strings.EntryReasonCancel, ReasonInputCallback)
            {
                CurrentText = OtherReason.Text,
                PlaceHolder = Strings.PleaseSpecifyReason2
            }));
        }

        private void ReasonInputCallback(string b)
        {
            // Blank or whitespace input deselects the free-text option. Non-blank input selects it
            // and clears every radio item.
            if (string.IsNullOrWhiteSpace(b))
            {
                OtherReason.IsChecked = false;
            }
            else
            {
                OtherReason.IsChecked = true;
                foreach (var item in DataSet)
                {
                    item.Checked = false;
                }
            }

            // The text is stored even when blank, so an empty entry replaces earlier text.
            OtherReason.Text = b;
        }
        
        private void CancelTripExecute()
        {
            ClientCancelPropertyExtension property;
            // A typed reason wins over the list and is sent with ReasonId 0 to mark it as free
            // text.
            if (OtherReason.IsChecked)
            {
                property = new ClientCancelPropertyExtension
                {
                    ReasonId = 0,
                    ReasonDes = OtherReason.Text
                };
                _param?.CallBack?.Invoke(property);
                PageMap.Back();
                return;
            }

            // Only one item can be checked, because SelectReasonExecute unchecks all the others.
            var t = DataSet.FirstOrDefault(item => item.Checked);
            if (t != null)
            {
                property = new ClientCancelPropertyExtension
                {
                    ReasonId = t.Key,
                    ReasonDes = t.Value
                };
                _param?.CallBack?.Invoke(property);
                PageMap.Back();
                return;
            }
            // With nothing selected, the page stays open and only shows a prompt.
            Toast.Show(Strings.PleaseSpecifyReason2);
        }
    }
}
