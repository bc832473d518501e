/*
 * Builds a display row for one vehicle type from a pre-booking check result. The constructor fills
 * the name, image and tint from the vehicle's resource and formats the check's price. When the
 * check reports a low balance, the price text and unit turn red, the price is struck through and
 * the alert is flagged visible; otherwise they use black, gray and no decoration. If the image
 * fails to load, ErrorCommand swaps in an icon chosen by seat count, tinted with the primary
 * color.
 */
namespace Shared.Business.Components.Home.Confirm
{
    using Connect.Controller.OrderTrip;
    using Core.MVVM;
    using Core.Resources;
    using Core.Utilities;
    using Languages;
    using Main;
    using Storage;
    using Storage.Bo;
    using Syncfusion.DataSource;
    using Syncfusion.DataSource.Extensions;
    using Xamarin.CommunityToolkit.Helpers;
    using Xamarin.Forms;
    using Color = Xamarin.Forms.Color;

    public class VehicleNotEnoughWalletModel : ViewViewModel<VehicleType>
    {
        private string _priceEstimate;
        private string _vehicleName;
        private string _vehicleImage;

        public DelegateCommand ErrorCommand { get; set; }

        public CheckBeforeBookOrderItem CheckBeforeBookOrderItem { get; set; }

        public string PriceEstimate
        {
            get => _priceEstimate;
            set => SetProperty(ref _priceEstimate, value);
        }

        /// <summary>
        /// This is a plain auto-property with no SetProperty call, so it is fixed from LowBalance
        /// in the constructor and raises no change notification.
        /// </summary>
        public bool IsVisibleAlert { get; set; }

        public TextDecorations TextDecorations { get; set; }

        public string VehicleName
        {
            get => _vehicleName; set => SetProperty(ref _vehicleName, value);
        }

        public string VehicleImage
        {
            get => _vehicleImage;
            set => SetProperty(ref _vehicleImage, value);
        }

        public Color TintColor
        {
            get => _tintColor;
            set => SetProperty(ref _tintColor, value);
        }

        public VehicleNotEnoughWalletModel(VehicleType vehicle, CheckBeforeBookOrderItem checkBeforeBookOrderItem) : base(null)
        {
            // Starts transparent, so when no resource exists for the vehicle no tint shows until
            // the image-error fallback sets one.
            _tintColor = Color.Transparent;

            Model = vehicle;

            CheckBeforeBookOrderItem = checkBeforeBookOrderItem;

            var resource = BookingUtils.GetVehicleResource(vehicle);

            // A null resource leaves both the image and the tint at their defaults, so the vehicle
            // shows no image unless the error fallback runs.
            if (resource != null)
            {
                TintColor = resource.Item2;

                VehicleImage = resource.Item1;
            }

            VehicleName = Model.GetLangName(Strings.CarTypeAll);

            ErrorCommand = new DelegateCommand(() => { SetDefaultVehicleImage(); });

            PriceEstimate = Utils.FormatMoney(checkBeforeBookOrderItem.Price);

            // All four styling values below follow the single LowBalance flag, so a low-balance
            // row shows red, struck-through pricing together with the alert.
            TextColor = checkBeforeBookOrderItem.LowBalance ? Color.Red : Color.Black;

            UnitColor = checkBeforeBookOrderItem.LowBalance ? Color.Red : Business.Resources.Colors.ColorGray;

            TextDecorations = checkBeforeBookOrderItem.LowBalance ? TextDecorations.Strikethrough : TextDecorations.None;
            IsVisibleAlert = checkBeforeBookOrderItem.LowBalance;
        }

        private void SetDefaultVehicleImage()
        {
            TintColor = Core.Resources.Colors.Primary;
            VehicleImage = BookingUtils.GetIconBySeatNumber(Model.Seat);
        }
    }
}
