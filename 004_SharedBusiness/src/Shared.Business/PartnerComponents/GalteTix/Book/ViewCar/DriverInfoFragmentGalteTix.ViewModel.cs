/*
 * Builds the row template for the card's utility-service list and the view model behind the
 * GalteTix driver card. The template lays each service out as "Name(Amount)", a thin divider and a
 * price, with a details line below it. The price is formatted by a converter looked up in the
 * view's resources first and then in the application's. The view model reads ActiveBooked once, in
 * its constructor, to fill the note, services and contact labels. It then overrides base-class
 * hooks to shape the price, driver, avatar and estimate-time values. Its commands navigate through
 * PageMap to a note page, a web view or the shared car link.
 */
using System;
using System.Collections.Generic;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.ViewCar;
using Shared.Business.Form;
using Shared.Business.Models;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.GalteTix.Book.ViewCar
{
    public partial class DriverInfoFragmentGalteTix : MainGrid
    {
        /// <summary>
        /// The factory passed to DataTemplate runs once per list item and builds a fresh grid each
        /// time, so its bindings resolve against that item's Name, Amount, TotalPrice and Details.
        /// </summary>
        private DataTemplate CreateUtilityServiceTemplate()
        {
            return new DataTemplate(() =>
            {
                var root = new Grid
                {
                    RowSpacing = 0,
                    Margin = new Thickness(0, 4, 0, 0)
                };
                root.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                root.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                root.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });

                var header = new Grid { RowSpacing = 0 };
                header.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                // The middle column is 1 unit wide and holds the vertical divider, so the header
                // reads as name, bar, price from left to right.
                header.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1) });
                header.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

                var nameSpan = new Span();
                nameSpan.SetBinding(Span.TextProperty, new Binding("Name"));
                var amountSpan = new Span();
                amountSpan.SetBinding(Span.TextProperty, new Binding("Amount"));
                // The four spans join into one line; for example, Name "Wifi" and Amount 2 show as
                // "Wifi(2)".
                var formattedText = new FormattedString();
                formattedText.Spans.Add(nameSpan);
                formattedText.Spans.Add(new Span { Text = "(" });
                formattedText.Spans.Add(amountSpan);
                formattedText.Spans.Add(new Span { Text = ")" });

                var nameLabel = new Label
                {
                    FontSize = FontDimen.Medium,
                    MaxLines = 1,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    TextColor = Shared.Business.Resources.Colors.GalteTixColorGray,
                    FormattedText = formattedText
                };
                Grid.SetRow(nameLabel, 0);
                Grid.SetColumn(nameLabel, 0);
                header.Children.Add(nameLabel);

                var divider = new VDivider
                {
                    HeightRequest = 20,
                    VerticalOptions = LayoutOptions.Center,
                    BackgroundColor = Shared.Business.Resources.Colors.GalteTixColorGray
                };
                Grid.SetRow(divider, 0);
                Grid.SetColumn(divider, 1);
                header.Children.Add(divider);

                var priceLabel = new Label
                {
                    TextColor = Shared.Business.Resources.Colors.GalteTixColorGray,
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Center,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    MaxLines = 1
                };
                // The converter is fetched when the template is built; if none is found, the
                // binding has no converter and TotalPrice shows as its raw text.
                priceLabel.SetBinding(Label.TextProperty, new Binding("TotalPrice", converter: FindMoneyConverter()));
                Grid.SetRow(priceLabel, 0);
                Grid.SetColumn(priceLabel, 2);
                header.Children.Add(priceLabel);

                // The header gets no row set, so it sits in row 0; the details label below goes in
                // row 1.
                root.Children.Add(header);

                var detailsLabel = new Label
                {
                    LineBreakMode = LineBreakMode.TailTruncation,
                    FontSize = FontDimen.Small,
                    MaxLines = 2,
                    TextColor = Shared.Business.Resources.Colors.TextColorGray,
                    VerticalTextAlignment = TextAlignment.Center
                };
                detailsLabel.SetBinding(Label.TextProperty, new Binding("Details"));
                Grid.SetRow(detailsLabel, 1);
                root.Children.Add(detailsLabel);

                return root;
            });
        }

        /// <summary>
        /// Checks this view's resources first and then Application.Current's. If the local
        /// dictionary holds a "MoneyConverter" that is not an IValueConverter, the method returns
        /// null without trying the application resources.
        /// </summary>
        private IValueConverter FindMoneyConverter()
        {
            if (Resources != null && Resources.TryGetValue("MoneyConverter", out var converter))
                return converter as IValueConverter;
            object appConverter = null;
            // If Application.Current or its Resources is null, the null-conditional call is
            // skipped and appConverter stays null.
            Application.Current?.Resources?.TryGetValue("MoneyConverter", out appConverter);
            return appConverter as IValueConverter;
        }
    }

    public partial class DriverInfoFragmentGalteTixViewModel : DriverInfoFragmentViewModel
    {
        private string _estimateTime;
        private double _totalMoney;

        public string EstimateTime
        {
            get => _estimateTime;
            set => SetProperty(ref _estimateTime, value, nameof(EstimateTime));
        }

        public LabelViewModel NoteViewModel { get; set; }
        public DelegateCommand EmergencyShareCommand { get; set; }
        public List<UtilitiesService> UtilitiesServices { get; set; }
        public LabelLabelViewModel EContactViewModel { get; set; }
        public LabelViewModel DetailInfoViewModel { get; set; }

        public double TotalMoney
        {
            get => _totalMoney;
            set => SetProperty(ref _totalMoney, value, nameof(TotalMoney));
        }

        public Color LinkAvatarTinColor
        {
            get => _linkAvatarTinColor;
            set => SetProperty(ref _linkAvatarTinColor, value, nameof(LinkAvatarTinColor));
        }

        /// <summary>
        /// ActiveBooked is read once here, so the note, services and contact label show the booking
        /// as it was when this view model was created.
        /// </summary>
        public DriverInfoFragmentGalteTixViewModel()
        {
            _linkAvatarTinColor = Color.Transparent;
            // The detail label starts hidden with the "show" text; DetailDriverInfoExecute flips
            // both later.
            DetailInfoViewModel = new LabelViewModel(DetailDriverInfoExecute, 500)
                { Text = Strings.ShowDriverInformation, IsVisible = false };
            EmergencyShareCommand = new DelegateCommand(EmergencyShareExecute, 500);
            NoteViewModel = new LabelViewModel(() => { PageMap.Next(new NotePage(ActiveBooked.Comment)); }, 500)
            {
                // The note label shows only when the comment has non-whitespace text; tapping it
                // opens NotePage with that comment.
                Text = ActiveBooked.Comment, IsVisible = !string.IsNullOrWhiteSpace(ActiveBooked.Comment)
            };
            UtilitiesServices = ActiveBooked.UtilitiesServices;
            // The title shows the bill code, or a row of asterisks when the code is blank; the
            // text is the caught time as two-digit day and month and a four-digit year.
            EContactViewModel = new LabelLabelViewModel(EContactExecute)
            {
                Title = string.IsNullOrWhiteSpace(ActiveBooked.BillCode)
                    ? "**********"
                    : ActiveBooked.BillCode,
                Text = ActiveBooked.CaughtTime.ToString("dd/MM/yyyy")
            };
        }

        protected override void UpdatePrice()
        {
            TotalMoney = ActiveBooked.VehicleInfo.Price;
        }

        protected override void UpdateDriverDetail()
        {
            var vehicleInfo = ActiveBooked.VehicleInfo;
            var driverInfo = ActiveBooked.DriverInfo;
            // If either object is missing, the method returns early and the previous driver name,
            // plate and kind stay as they were.
            if (driverInfo == null || vehicleInfo == null)
                return;
            DriverName = driverInfo.Name;
            // With a vehicle name, plate "30A-123" and name "Vios" give "30A-123 - Vios". Without
            // one, a seat count of 7 gives "30A-123 - 7 " followed by Strings.SeatsNumber.
            VehiclePlate = !string.IsNullOrWhiteSpace(vehicleInfo.VehicleName)
                ? vehicleInfo.VehiclePlate + " - " + vehicleInfo.VehicleName
                : string.Format("{0} - {1} {2}", vehicleInfo.VehiclePlate, vehicleInfo.SeatNumber, Strings.SeatsNumber);
            // The colour is preferred; VehicleNo is used only when VehicleColor is blank.
            VehicleKind = string.IsNullOrWhiteSpace(vehicleInfo.VehicleColor)
                ? vehicleInfo.VehicleNo
                : vehicleInfo.VehicleColor;
        }

        /// <summary>
        /// With no avatar link, the link is cleared and the default avatar is tinted with the
        /// primary colour instead of the Transparent set in the constructor.
        /// </summary>
        protected override void UpdateDefaultAvatarLink()
        {
            LinkAvatar = string.Empty;
            LinkAvatarTinColor = Colors.Primary;
        }

        /// <summary>
        /// A null argument clears TopView and leaves EstimateTime unchanged; any other value is
        /// turned into text with ToString.
        /// </summary>
        protected override void UpdateUpdateEstimateTime(object o = null)
        {
            if (o == null)
            {
                TopView = null;
            }
            else
            {
                EstimateTime = o.ToString();
            }
        }

        /// <summary>
        /// Awaits the popup's dismissal before navigating. The URL comes from filling the
        /// ElectronicContactLink format with admin, current milliseconds, book code and comment, in
        /// that order, so each open yields a fresh timestamp.
        /// </summary>
        private async void EContactExecute()
        {
            await LfPopupPage.DismissAsync();
            var viewReceiptCompleteCode = new WebViewPageParams
            {
                Header = Strings.DriverInElectronicContact,
                WebUrl = string.Format(PageMap.NavigationNextPage.ElectronicContactLink, SessionStore.Net.Admin,
                    DateTime.Now.CurrentMillis(), ActiveBooked.BookCode, ActiveBooked.Comment)
            };
            PageMap.Next(new WebViewV2Page(viewReceiptCompleteCode));
        }

        private void EmergencyShareExecute()
        {
            BookingUtils.ShowLinkViewCar(ActiveBooked.VehicleInfo.LinkViewCar, LinkViewCarModel);
        }

        /// <summary>
        /// Each call flips visibility, and the text follows the new state: "hide" while shown,
        /// "show" while hidden.
        /// </summary>
        protected override void DetailDriverInfoExecute()
        {
            DetailInfoViewModel.IsVisible = !DetailInfoViewModel.IsVisible;
            DetailInfoViewModel.Text = DetailInfoViewModel.IsVisible ? Strings.HideDriverInformation : Strings.ShowDriverInformation;
        }
    }
}
