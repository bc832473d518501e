/*
 * Wraps one vehicle type as a selectable row in the confirmation vehicle list. The constructor
 * fills the name, image, tint and description from the vehicle. The Update methods return the same
 * instance, so a caller can chain them while refreshing the list against the active vehicle or the
 * active booking. Setting Description or PromotionCode also updates its matching visibility flag.
 * The hidden IconViewModel's command opens the payment price modal for this row with the session's
 * active booking, and ErrorCommand falls back to a seat-count icon when the image fails.
 */
namespace Shared.Business.Components.Home.Confirm
{
    using System.Linq;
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

    public partial class VehicleTypeModel : ViewViewModel<VehicleType>
    {
        private LabelLabelViewModel<string, string, double> _priceEstimate;
        private string _vehicleName;
        private string _vehicleImage;
        private string _distance;
        private string _originPrice;
        private bool _showOriginPrice;
        private bool _isPromotion;
        private bool _isDescription;
        private string _promotionCode;
        private string _description;
        private bool _isVisibleDistance;
        private bool _isVisibleCostDetail;
        private bool _isPriceRange;
        private bool _isHaveIncreasePrice;

        public LabelLabelViewModel<string, string, double> PriceEstimate
        {
            get => _priceEstimate;
            set => SetProperty(ref _priceEstimate, value);
        }

        public string Distance
        {
            get => _distance;
            set => SetProperty(ref _distance, value);
        }

        public bool IsVisibleDistance
        {
            get => _isVisibleDistance;
            set => SetProperty(ref _isVisibleDistance, value);
        }

        public bool IsVisibleCostDetail
        {
            get => _isVisibleCostDetail;
            set => SetProperty(ref _isVisibleCostDetail, value);
        }

        public bool IsHaveIncreasePrice
        {
            get => _isHaveIncreasePrice;
            set => SetProperty(ref _isHaveIncreasePrice, value);
        }

        public bool ShowOriginPrice
        {
            get => _showOriginPrice;
            set => SetProperty(ref _showOriginPrice, value);
        }

        public string OriginPrice
        {
            get => _originPrice;
            set => SetProperty(ref _originPrice, value);
        }

        public string VehicleName
        {
            get => _vehicleName;
            set => SetProperty(ref _vehicleName, value);
        }

        public string VehicleImage
        {
            get => _vehicleImage;
            set => SetProperty(ref _vehicleImage, value);
        }

        public bool IsPromotion
        {
            get => _isPromotion;
            set => SetProperty(ref _isPromotion, value);
        }

        public bool IsDescription
        {
            get => _isDescription;
            set => SetProperty(ref _isDescription, value);
        }

        public string Description
        {
            get => _description;
            set
            {
                SetProperty(ref _description, value);

                // Keeps IsDescription in step with the text: null or empty hides the description
                // block, and any other text shows it.
                IsDescription = !string.IsNullOrEmpty(value);
            }
        }

        public bool IsPriceRange
        {
            get => _isPriceRange;
            set => SetProperty(ref _isPriceRange, value);
        }

        public string PromotionCode
        {
            get => _promotionCode;
            set {
                SetProperty(ref _promotionCode, value);
                // Same rule as Description: a null or empty code turns IsPromotion off, and any
                // code turns it on.
                IsPromotion = !string.IsNullOrEmpty(value);
            }
        }

        public Color TintColor
        {
            get => _tintColor;
            set => SetProperty(ref _tintColor, value);
        }

        public Color VehicleNameColor
        {
            get => _vehicleNameColor;
            set => SetProperty(ref _vehicleNameColor, value);
        }

        public LabelViewModel IconViewModel { get; set; }

        public DelegateCommand ErrorCommand { get; set; }

        public VehicleWithPriceV3 WithPriceV3 { get; set; }

        public VehicleTypeModel(VehicleType vehicle) : base(null)
        {
            _tintColor = Color.Transparent;

            Model = vehicle;

            var resource = BookingUtils.GetVehicleResource(vehicle);

            // Item1 of the resource is the image and Item2 is the tint, the same pairing the
            // wallet row model uses.
            TintColor = resource.Item2;

            VehicleImage = resource.Item1;

            VehicleName = Model.GetLangName(Strings.CarTypeAll);

            ErrorCommand = new DelegateCommand(() => { SetDefaultVehicleImage(); });

            // The icon starts hidden, and its command runs ShowCostDetailPopupExecute to open the
            // cost detail modal for this row.
            IconViewModel = new LabelViewModel(ShowCostDetailPopupExecute)
            {
                IsVisible = false
            };

            Description = vehicle.Description;
        }

        /// <summary>
        /// This is the fallback when the image fails to load: it picks the icon by seat count and
        /// replaces the resource tint with the primary color.
        /// </summary>
        private void SetDefaultVehicleImage()
        {
            TintColor = Core.Resources.Colors.Primary;
            VehicleImage = BookingUtils.GetIconBySeatNumber(Model.Seat);
        }

        public VehicleTypeModel UpdateActive(VehicleType activeVehicle)
        {
            // A row is active only when an active vehicle is given and its VehicleId equals this
            // row's, so a null argument marks every row inactive. For example, with active id 3,
            // row id 3 gets the active background and row id 5 gets the inactive one.
            var isActive = activeVehicle != null && activeVehicle.VehicleId == Model.VehicleId;

            BgColor = isActive ? Business.Resources.Colors.VehicleTypeActiveBg : Business.Resources.Colors.VehicleTypeInActiveBg;

            return this;
        }

        /// <summary>
        /// This uses the same active test as UpdateActive, but it also recolors the name: the
        /// primary color for the active row and the inactive name color otherwise.
        /// </summary>
        public VehicleTypeModel UpdateActiveColor(VehicleType activeVehicle)
        {
            var isActive = activeVehicle != null && activeVehicle.VehicleId == Model.VehicleId;

            BgColor = isActive ? Business.Resources.Colors.VehicleTypeActiveBg : Business.Resources.Colors.VehicleTypeInActiveBg;

            VehicleNameColor = isActive ? Core.Resources.Colors.Primary : Business.Resources.Colors.VehicleTypeNameInActive;

            return this;
        }

        public VehicleTypeModel UpdateVisibleCostDetail(ActiveBookedStore activeBooked)
        {
            // Finds this vehicle's entry among the booking's per-car-type price increases by
            // matching CarType to VehicleId; a null list or no match gives null.
            var carTypeIncreasePrice = activeBooked.CarTypeIncreasePrices?.FirstOrDefault(item => item.CarType == Model.VehicleId);

            // For a null entry the lifted comparison of null with 0 is false, so the flag is true
            // only when the matched entry has at least one price increase.
            IsHaveIncreasePrice = carTypeIncreasePrice?.PriceIncreases.Count > 0;

            // Cost detail is shown only for a positive DistanceAb, regardless of the
            // price-increase result above; zero or a negative value hides it.
            IsVisibleCostDetail = activeBooked.DistanceAb > 0;

            return this;
        }

        private void ShowCostDetailPopupExecute()
        {
            // Passes this row itself and the session's current active booking to the modal, with
            // false as the third argument.
            PageMap.ShowPaymentPriceModal(this, SessionStore.ActiveBooked, false);
        }
    }
}
