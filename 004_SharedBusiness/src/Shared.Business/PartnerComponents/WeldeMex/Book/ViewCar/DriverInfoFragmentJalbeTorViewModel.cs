/*
 * Drives the driver-information panel for an active booking, built on the shared
 * DriverInfoFragmentViewModel. The constructor reads ActiveBooked to build a note label, a
 * bill-code/date label and a hidden detail toggle. The overridden update hooks fill in the price,
 * driver name, plate, vehicle kind, company and estimate time. The commands open a note page, an
 * electronic-contact web page or the car-tracking share link.
 */
using Shared.Business.Components.Home.ViewCar;
using Shared.Business.Form;
using Shared.Business.Models;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.WeldeMex.Book.ViewCar
{
    public class DriverInfoFragmentJalbeTorViewModel : DriverInfoFragmentViewModel
    {
        private CompanyViewModelModel _company;
        private string _estimateTime;
        private double _totalMoney;

        public CompanyViewModelModel Company
        {
            set => SetProperty(ref _company, value);
            get => _company;
        }

        public string EstimateTime
        {
            set => SetProperty(ref _estimateTime, value);
            get => _estimateTime;
        }

        public LabelViewModel NoteViewModel { get; set; }

        public DelegateCommand EmergencyShareCommand { get; set; }

        public List<UtilitiesService> UtilitiesServices { get; set; }

        public LabelLabelViewModel EContactViewModel { get; set; }

        public LabelViewModel DetailInfoViewModel { get; set; }

        public double TotalMoney
        {
            set => SetProperty(ref _totalMoney, value);
            get => _totalMoney;
        }

        public Color LinkAvatarTinColor
        {
            set => SetProperty(ref _linkAvatarTinColor, value);
            get => _linkAvatarTinColor;
        }

        /// <summary>
        /// Starts transparent; UpdateDefaultAvatarLink switches it to the primary colour when it
        /// clears the avatar link.
        /// </summary>
        private Color _linkAvatarTinColor = Color.Transparent;

        public DriverInfoFragmentJalbeTorViewModel()
        {
            // Starts hidden with the "show" text; DetailDriverInfoExecute flips both the
            // visibility and the text together.
            DetailInfoViewModel = new LabelViewModel(DetailDriverInfoExecute)
            {
                IsVisible = false,
                Text = Strings.ShowDriverInformation
            };
            EmergencyShareCommand = new DelegateCommand(EmergencyShareExecute);

            // Tapping opens NotePage with the same comment text; the label is hidden when the
            // comment is null, empty or whitespace.
            NoteViewModel = new LabelViewModel(() =>
            {
                PageMap.Next(new NotePage(ActiveBooked.Comment));
            })
            {
                Text = ActiveBooked.Comment,
                IsVisible = !string.IsNullOrWhiteSpace(ActiveBooked.Comment)
            };

            UtilitiesServices = ActiveBooked.UtilitiesServices;

            // The title falls back to a masked placeholder when BillCode is blank, and the text is
            // CaughtTime formatted as two-digit day, two-digit month and four-digit year.
            EContactViewModel = new LabelLabelViewModel(EContactExecute)
            {
                Title = string.IsNullOrWhiteSpace(ActiveBooked.BillCode) ? "**********" : ActiveBooked.BillCode,
                Text = ActiveBooked.CaughtTime.ToString("dd/MM/yyyy")
            };
        }


        protected override void UpdatePrice()
        {
            TotalMoney = ActiveBooked.VehicleInfo.Price;
        }

        protected override void UpdateDriverDetail()
        {
            VehicleInfo vehicleInfo = ActiveBooked.VehicleInfo;
            DriverInfo driverInfo = ActiveBooked.DriverInfo;
            // If either driver or vehicle info is missing, the hook exits early and leaves every
            // displayed value as it was before.
            if (driverInfo == null || vehicleInfo == null) return;
            DriverName = driverInfo.Name;
            // VehicleNo wins when present: plate "ABC" with number "12" gives "ABC - 12".
            // Otherwise seats are shown: 4 seats gives "ABC - 4 " followed by the localized seats
            // word.
            VehiclePlate = !string.IsNullOrWhiteSpace(vehicleInfo.VehicleNo)
                ? $"{vehicleInfo.VehiclePlate} - {vehicleInfo.VehicleNo}"
                : $"{vehicleInfo.VehiclePlate} - {vehicleInfo.SeatNumber} {Strings.SeatsNumber}";

            var vehicleDetailsList = new[] {
                vehicleInfo.VehicleName,
                vehicleInfo.VehicleColor
            };
            // Blank parts are filtered out so no dangling separator appears: a name "Vios" with a
            // blank colour yields "Vios", and both present yields "Vios - White".
            string vehicleKind = string.Join(
                " - ",
                vehicleDetailsList.Where(x => !string.IsNullOrWhiteSpace(x))
            );
            VehicleKind = vehicleKind;

            var company = Components.Home.Main.BookingUtils.GetCompany(ActiveBooked.DriverInfo?.CompanyId);

            Company = new CompanyViewModelModel()
            {
                Text = company?.GetDisplayName(),
            };
            // Visibility follows the display name, so a missing company or an empty name hides the
            // row, and the icon is only looked up when the row is shown.
            Company.IsVisible = !string.IsNullOrWhiteSpace(Company.Text);

            if (Company.IsVisible)
            {
                Company.Source = company?.GetIconSource();
            }

        }

        protected override void UpdateDefaultAvatarLink()
        {
            LinkAvatar = string.Empty;
            LinkAvatarTinColor = Colors.Primary;
        }


        protected override void UpdateUpdateEstimateTime(object o = null)
        {
            // A null estimate clears TopView and leaves the previous EstimateTime text untouched.
            if (o == null)
            {
                TopView = null;
                return;
            }
            EstimateTime = o.ToString();
        }

        private async void EContactExecute()
        {
            // The popup is dismissed and awaited before the web page is pushed.
            await LfPopupPage.DismissAsync();

            var webViewPageParams = new WebViewPageParams
            {
                Header = Strings.DriverInElectronicContact,
                WebUrl = string.Format(PageMap.NavigationNextPage.ElectronicContactLink, SessionStore.Net.Admin, DateTime.Now.CurrentMillis(), ActiveBooked.BookCode, ActiveBooked.Comment)
            };

            PageMap.Next(new WebViewV2Page(webViewPageParams));
        }

        private void EmergencyShareExecute()
        {
            Components.Home.Main.BookingUtils.ShowLinkViewCar(ActiveBooked.VehicleInfo.LinkViewCar, LinkViewCarModel);
        }

        protected override void DetailDriverInfoExecute()
        {
            DetailInfoViewModel.IsVisible = !DetailInfoViewModel.IsVisible;
            // The text is chosen after the flip, so it always names the action the next tap will
            // perform.
            DetailInfoViewModel.Text = DetailInfoViewModel.IsVisible ? Strings.HideDriverInformation : Strings.ShowDriverInformation;
        }
    }


    /// <summary>
    /// Extends the icon-text view model with a bindable ImageSource, which UpdateDriverDetail fills
    /// with the company icon.
    /// </summary>
    public class CompanyViewModelModel : IconTextViewModel<string, Company>
    {
        private ImageSource _source;

        public ImageSource Source
        {
            get => _source;
            set => SetProperty(ref _source, value);
        }

        public CompanyViewModelModel(Action action = null) : base(action)
        {
        }
    }
}
