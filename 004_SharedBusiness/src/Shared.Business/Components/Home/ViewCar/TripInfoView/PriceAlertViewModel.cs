/*
 * Fills the trip price panel from the active booking held in SessionStore. Update on the view
 * model checks the booking's vehicle info and picks one of four process classes, and that process
 * writes texts and visibility into the view model's labels. Each process keeps the view model it
 * was given and reads SessionStore.ActiveBooked when it runs, so the labels show the booking as it
 * is at the moment Update is called. The base process shows the full price breakdown, and the
 * subclasses change it for taxi-meter pricing, promotion-only pricing and estimated prices.
 */
using Shared.Business.Components.Home.Main;
using Shared.Business.Languages;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;

namespace Shared.Business.Components.Home.ViewCar.TripInfoView
{
    public class PriceAlertViewModel : ViewViewModel
    {
        private PaymentDetailProcess _process;
        private bool _isDetailVisible;

        private ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;

        public DelegateCommand TotalPriceDetailCommand { get; set; }
        public LabelViewModel LabelAlert { get; set; }
        public LabelViewModel Distance { get; set; }
        public LabelViewModel TotalPrice { get; set; }
        public LabelViewModel TitlePromotion { get; set; }
        public LabelViewModel PromotionPrice { get; set; }
        public LabelViewModel PaymentMethodLabel { get; set; }
        public LabelViewModel Price { get; set; }
        public LabelViewModel PaymentDetailIcon { get; set; }

        public bool IsDetailVisible
        {
            get => _isDetailVisible;
            set => SetProperty(ref _isDetailVisible, value);
        }

        public PriceAlertViewModel() : base(null, 500L)
        {
            TotalPriceDetailCommand = new DelegateCommand(TotalPriceDetail_OnTapped);
            Distance = new LabelViewModel();
            TotalPrice = new LabelViewModel();
            TitlePromotion = new LabelViewModel();
            PromotionPrice = new LabelViewModel();
            PaymentMethodLabel = new LabelViewModel();
            Price = new LabelViewModel();
            PaymentDetailIcon = new LabelViewModel();

            // Starts hidden; in this file only the estimate process shows it.
            LabelAlert = new LabelViewModel
            {
                IsVisible = false
            };
        }

        /// <summary>
        /// Opens the payment modal for the current booking code only when vehicle info exists; with
        /// no vehicle info the tap does nothing.
        /// </summary>
        private void TotalPriceDetail_OnTapped()
        {
            if (ActiveBooked.VehicleInfo == null)
                return;

            PageMap.ShowPaymentPriceModalForCurrentTrip(ActiveBooked.BookCode);
        }

        /// <summary>
        /// The order of checks decides the case. With MoneySale 20000, PercentSale 0 and TotalMoney
        /// 0, the second branch gives promotion-only. With no sale and TotalMoney 0, the third
        /// branch gives the taxi clock. With TotalMoney 150000 and IsEstimatePrice true, the
        /// estimate branch runs. The promotion test must come before the plain TotalMoney test, or
        /// zero-total bookings with a sale would fall to the taxi clock. The null check comes first
        /// because every later test reads VehicleInfo.
        /// </summary>
        public void Update()
        {
            if (ActiveBooked.VehicleInfo == null)
            {
                _process = new ShowTaxiClockProcess(this);
            }
            else if ((ActiveBooked.VehicleInfo.MoneySale > 0 || ActiveBooked.VehicleInfo.PercentSale > 0) && ActiveBooked.VehicleInfo.TotalMoney <= 0)
            {
                _process = new ShowOnlyPromotionProcess(this);
            }
            else if (ActiveBooked.VehicleInfo.TotalMoney <= 0)
            {
                _process = new ShowTaxiClockProcess(this);
            }
            else if (ActiveBooked.VehicleInfo.IsEstimatePrice)
            {
                _process = new ShowEstimatePriceProcess(this);
            }
            else
            {
                _process = new PaymentDetailProcess(this);
            }

            // A new process is built on every call, so _process only ever holds the latest one.
            _process.Update();
        }
    }

    public class PaymentDetailProcess
    {
        protected PriceAlertViewModel ViewModel;
        protected ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;

        public PaymentDetailProcess(PriceAlertViewModel priceAlertViewModel)
        {
            ViewModel = priceAlertViewModel;
        }

        /// <summary>
        /// Reads VehicleInfo without null checks on most lines; Update only picks this class, or
        /// the estimate subclass, after VehicleInfo is known to be non-null.
        /// </summary>
        public virtual void Update()
        {
            ViewModel.IsDetailVisible = true;
            var percentSale = ActiveBooked.VehicleInfo.PercentSale;
            // With PercentSale 15 the title format gets "(15%)"; with 0 it gets an empty string.
            ViewModel.TitlePromotion.Text = percentSale > 0 ? string.Format(Strings.ViewCarPromotion, $"({percentSale}%)") : string.Format(Strings.ViewCarPromotion, string.Empty);
            ViewModel.PromotionPrice.Text = Utils.FormatMoneyByVnd(ActiveBooked.VehicleInfo.MoneySale);

            // Falls back to the cash label when OrderTrip is null or has no name; otherwise the
            // stored name is passed through GetLang.
            var paymentMethodName = string.IsNullOrEmpty(ActiveBooked.OrderTrip?.PaymentMethodName) ? Strings.CashPaymentMethod : ActiveBooked.OrderTrip.PaymentMethodName.GetLang();

            // Adds the sales suffix only when the booking reports a valid promotion.
            ViewModel.PaymentMethodLabel.Text = ActiveBooked.IsValidPromotion() ? $"{paymentMethodName}{Strings.SalesHasText}" : paymentMethodName;
            ViewModel.Distance.Text = BookingUtils.FormatDistance(ActiveBooked.VehicleInfo.Distance);
            ViewModel.TotalPrice.Text = Utils.FormatMoneyByVnd(ActiveBooked.VehicleInfo.TotalMoney);
            ViewModel.Price.Text = Utils.FormatMoneyByVnd(ActiveBooked.VehicleInfo?.Price);
            ViewModel.PaymentDetailIcon.IsVisible = true;
        }
    }

    public class ShowTaxiClockProcess : PaymentDetailProcess
    {
        public ShowTaxiClockProcess(PriceAlertViewModel priceAlertViewModel) : base(priceAlertViewModel)
        {
        }

        /// <summary>
        /// Also chosen when VehicleInfo is null, so it reads nothing from VehicleInfo. Only the
        /// detail flag, payment label and price text are set, and the other labels keep whatever
        /// they showed before.
        /// </summary>
        public override void Update()
        {
            ViewModel.IsDetailVisible = false;
            var paymentMethodName = string.IsNullOrEmpty(ActiveBooked.OrderTrip?.PaymentMethodName) ? Strings.CashPaymentMethod : ActiveBooked.OrderTrip.PaymentMethodName.GetLang();

            ViewModel.PaymentMethodLabel.Text = ActiveBooked.IsValidPromotion() ? $"{paymentMethodName}{Strings.SalesHasText}" : paymentMethodName;
            ViewModel.Price.Text = Strings.CalculatedByTaxiClock;
        }
    }

    public class ShowOnlyPromotionProcess : PaymentDetailProcess
    {
        public ShowOnlyPromotionProcess(PriceAlertViewModel priceAlertViewModel) : base(priceAlertViewModel)
        {
        }

        /// <summary>
        /// Unlike the base, the payment label gets no sales suffix. Distance, total price and the
        /// detail icon are hidden, and the price shows the taxi-clock text.
        /// </summary>
        public override void Update()
        {
            ViewModel.IsDetailVisible = true;
            var percentSale = ActiveBooked.VehicleInfo.PercentSale;
            ViewModel.TitlePromotion.Text = percentSale > 0 ? string.Format(Strings.ViewCarPromotion, $"({percentSale}%)") : string.Format(Strings.ViewCarPromotion, string.Empty);
            ViewModel.PromotionPrice.Text = Utils.FormatMoneyByVnd(ActiveBooked.VehicleInfo.MoneySale);

            var paymentMethodName = string.IsNullOrEmpty(ActiveBooked.OrderTrip?.PaymentMethodName) ? Strings.CashPaymentMethod : ActiveBooked.OrderTrip.PaymentMethodName.GetLang();

            ViewModel.PaymentMethodLabel.Text = paymentMethodName;
            ViewModel.Distance.IsVisible = false;
            ViewModel.TotalPrice.IsVisible = false;
            ViewModel.Price.Text = Strings.CalculatedByTaxiClock;
            ViewModel.PaymentDetailIcon.IsVisible = false;
        }
    }

    public class ShowEstimatePriceProcess : PaymentDetailProcess
    {
        public ShowEstimatePriceProcess(PriceAlertViewModel priceAlertViewModel) : base(priceAlertViewModel)
        {
        }

        public override void Update()
        {
            // The alert is set before base.Update fills in the rest of the breakdown.
            ViewModel.LabelAlert.Text = Strings.EstimateAlertByGarlaRen;
            ViewModel.LabelAlert.IsVisible = true;
            base.Update();
        }
    }
}
