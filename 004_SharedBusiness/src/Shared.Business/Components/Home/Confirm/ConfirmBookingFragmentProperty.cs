/*
 * Holds the bindable state behind a booking confirmation screen: the chosen vehicle type with its
 * price and distance, a route notice, and the promotion, note and book-for-other rows. Every
 * method reads from or writes back to the session's active booking, which is the shared state
 * between them. The Init and Update methods return the same instance so they can be chained.
 * Tapping a row opens another page, and that page's accept callback writes the result into the
 * active booking and then refreshes the matching view model. PromotionViewModel must be assigned
 * before UpdatePromotion or the vehicle popup's accept callback runs.
 */
using System.Linq;
using Shared.Business.Components.Home.BookConfirm;
using Shared.Business.Components.Home.Confirm.BookOtherUser;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Promotion;
using Shared.Business.Config;
using Shared.Business.Form;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.OrderTrip;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;

// ReSharper disable once CheckNamespace
namespace Shared.Business.Components.Home.Confirm
{
    public partial class ConfirmBookingFragmentProperty : BindableBase
    {
        private VehicleTypeModel _activeVehicleTypeModel;
        public LabelViewModel RouteNotification { get; set; }
        private ConfirmIconTextViewModel _bookForOther;

        public VehicleTypeModel ActiveVehicleTypeModel
        {
            get => _activeVehicleTypeModel;
            set => SetProperty(ref _activeVehicleTypeModel, value);
        }

        public ConfirmIconTextViewModel BookForOther
        {
            get => _bookForOther;
            set => SetProperty(ref _bookForOther, value);
        }

        public DelegateCommand ShowVehicleTypes { get; set; }
        public PromotionViewModel PromotionViewModel { get; set; }
        public ConfirmIconTextViewModel NoteViewModel { get; set; }
        /// <summary>
        /// Read from the session store on each access rather than cached, so every method sees the
        /// booking that is current at the time of the call.
        /// </summary>
        protected ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;
        public LabelViewModel CallButton { get; set; }
        public ConfirmConfig ConfirmConfig { get; }

        public ConfirmBookingFragmentProperty()
        {
            // Fetched once here, and later reused by UpdateDistance (IsDistance) and
            // UpdateBookForOther (IsOtherBook).
            ConfirmConfig = ConfigParam.GetConfirmConfig();
            // The notice starts hidden and stays hidden until UpdateRouteNotification finds notice
            // text.
            RouteNotification = new LabelViewModel(null, 500) { IsVisible = false };
        }

        public ConfirmBookingFragmentProperty InitVehicleType(System.Action action = null)
        {
            // With no action passed, the command opens the vehicle type popup through ShowTypeCar.
            ShowVehicleTypes = new DelegateCommand(action ?? ShowTypeCar);
            return this;
        }

        public ConfirmBookingFragmentProperty InitActiveVehicleTypeModel()
        {
            // When the booking has no explicit vehicle type, the vehicle active in the route is
            // used instead.
            ActiveVehicleTypeModel =
                new VehicleTypeModel(ActiveBooked.VehicleType ?? ActiveBooked.GetActiveVehicleInRoute());
            return this;
        }

        public virtual ConfirmBookingFragmentProperty UpdatePromotion()
        {
            PromotionViewModel.Update(ActiveBooked.PromotionStore, false);
            return this;
        }

        public ConfirmBookingFragmentProperty UpdateRouteNotification()
        {
            // With no route option, the label keeps its previous visibility and text.
            if (ActiveBooked.Route?.RouteOption == null) return this;
            // Whitespace-only content hides the label. The text is only overwritten while the
            // label is visible, so a hidden label may still hold older text.
            RouteNotification.IsVisible = !string.IsNullOrWhiteSpace(ActiveBooked.Route.RouteOption.NotifyContent);
            if (RouteNotification.IsVisible)
                RouteNotification.Text = ActiveBooked.Route.RouteOption.NotifyContent;
            return this;
        }

        public void TappedPromotion(BookingConfirmProcess bookingConfirmProcess,
            System.Action<CheckPriceAndSaleOffCodeResponseV5> onSuccess = null)
        {
            PromotionProcess.Show(new System.Action<PromotionCallbackParam, HttpResponse<CheckPriceAndSaleOffCodeResponseV5>>
            (
                (param, response) =>
                {
                    // A null response skips the price recalculation, but the promotion row is
                    // still refreshed and the promotion page is popped.
                    if (response != null)
                    {
                        bookingConfirmProcess.UpdatePriceAndSaleOffCodeComplete(response, false);
                    }
                    UpdatePromotion();
                    PageMap.Back();
                }));
        }

        public ConfirmBookingFragmentProperty UpdateNote(string s)
        {
            // Created on the first call so the tap handler is wired once. Later calls only change
            // the text and the colour.
            NoteViewModel ??= new ConfirmIconTextViewModel(NoteExecute);
            NoteViewModel.Text = s;
            // The row is highlighted only when the note has non-whitespace text.
            NoteViewModel.ActiveColor(!string.IsNullOrWhiteSpace(s));
            return this;
        }

        private void NoteExecute()
        {
            PageMap.ShowEditNotePage(new EditNotePageParams()
            {
                Text = ActiveBooked.Comment,
                Title = Strings.BookNotesTitle,
                SubHeader = Strings.BookNotesDescription,
                Accept = (s =>
                {
                    // Accept pops the edit page first, then stores the note in the booking and
                    // refreshes the row with the same text.
                    PageMap.Back();
                    ActiveBooked.Comment = s;
                    UpdateNote(s);
                })
            });
        }

        public void UpdateActiveVehicle()
        {
            // A model that already exists, for example one picked in the popup, is kept, and only
            // its price fields are overwritten.
            ActiveVehicleTypeModel ??= new VehicleTypeModel(ActiveBooked.VehicleType);
            // When there is no vehicle type, the price is looked up with id 0. The tuple supplies
            // the display text, the original price, a price-range flag and the V3 price, in that
            // order.
            var vehicleWithPrice = ConfirmProcess.GetVehiclePrice(ActiveBooked.VehicleType?.VehicleId ?? 0, ActiveBooked);
            ActiveVehicleTypeModel.PriceEstimate = new LabelLabelViewModel<string, string, double>
            {
                Text = vehicleWithPrice.Item1,
                IsVisible = !string.IsNullOrWhiteSpace(vehicleWithPrice.Item1)
            };
            ActiveVehicleTypeModel.OriginPrice = vehicleWithPrice.Item2;
            ActiveVehicleTypeModel.IsPriceRange = vehicleWithPrice.Item3;
            ActiveVehicleTypeModel.WithPriceV3 = vehicleWithPrice.Item4;
            // This must be set before UpdateDistance, which hides the distance whenever the
            // original price is shown, so the two never appear together.
            ActiveVehicleTypeModel.ShowOriginPrice =
                ActiveBooked.IsValidPromotion() && ActiveBooked.DistanceAb > 0;
            UpdateIconCostDetail(ActiveVehicleTypeModel, ActiveBooked);
            UpdateDistance();
            ActiveVehicleTypeModel.PromotionCode = ActiveBooked.PromotionStore.Code;
        }

        protected void UpdateIconCostDetail(VehicleTypeModel vm, ActiveBookedStore activeBooked)
        {
            // The cost-detail icon shows only for a positive distance.
            vm.IconViewModel.IsVisible = activeBooked.DistanceAb > 0;
            var priceCarTypeItem =
                activeBooked.CarTypeIncreasePrices?.FirstOrDefault(item => item.CarType == vm.Model.VehicleId);
            // With no increase entry for this vehicle id, the icon keeps its current text colour.
            if (priceCarTypeItem == null) return;
            // The colour is red when this car type has at least one price increase, and the
            // primary colour otherwise.
            vm.IconViewModel.TextColor = priceCarTypeItem.PriceIncreases.Count > 0
                ? Resources.Colors.RedMain
                : Core.Resources.Colors.Primary;
        }

        private void UpdateDistance()
        {
            // Example: with IsDistance true, DistanceAb at 3.2 and ShowOriginPrice false, the
            // distance is shown with its converted text. With ShowOriginPrice true, the text is
            // still updated but stays hidden.
            var visible = ConfirmConfig.IsDistance && ActiveBooked.DistanceAb > 0;
            ActiveVehicleTypeModel.IsVisibleDistance = visible && !ActiveVehicleTypeModel.ShowOriginPrice;
            if (visible)
            {
                ActiveVehicleTypeModel.Distance = ActiveBooked.DistanceAb.ConvertDistanceToString();
            }
        }

        public void ShowTypeCar()
        {
            PageMap.NavigationNextPage.ShowVehicleTypePopup(new VehicleTypeParam
            {
                ActiveVehicleType = ActiveVehicleTypeModel,
                AcceptAction = model =>
                {
                    // The popup's model replaces the current one. Only distance and promotion are
                    // refreshed here, not the price fields set by UpdateActiveVehicle.
                    ActiveVehicleTypeModel = model;
                    UpdateDistance();
                    UpdatePromotion();
                }
            });
        }

        public void CallCompany(NextFragment fragment)
        {
            PageMap.ShowCallPopup(null);
        }

        public ConfirmBookingFragmentProperty UpdateBookForOther(string text = "", bool active = false)
        {
            // Created once. Its visibility comes from the config only at creation.
            BookForOther ??= new ConfirmIconTextViewModel(BookForOtherTapExecute)
            {
                IsVisible = ConfirmConfig.IsOtherBook
            };
            // An empty text falls back to the default label; after acceptance, callers pass the
            // other user's phone.
            BookForOther.Text = string.IsNullOrWhiteSpace(text) ? Strings.BookForOther : text;
            BookForOther.ActiveColor(active);
            return this;
        }

        private async void BookForOtherTapExecute()
        {
            var userBookForOtherConfig = await OtherBookingUtils.GetUserBookForOtherConfig(false);
            // If booking for others is disabled, a toast is shown, any stored other user is
            // cleared and the row returns to its default label and inactive colour.
            if (!userBookForOtherConfig.IsBookForOtherEnable)
            {
                Toast.Show(Strings.AccountDoesNotAllowBookForOther, ToastDuration.Short);
                ActiveBooked.ResetOtherUser();
                UpdateBookForOther();
                return;
            }

            PageMap.Next(new BookForOtherPage(new BookForOtherParam
            {
                IsEditable = userBookForOtherConfig.IsBookForOtherEditable,
                Model = ActiveBooked.OtherUser,
                CancelAction = () =>
                {
                    // Cancel clears the stored other user and resets the row to its defaults.
                    ActiveBooked.ResetOtherUser();
                    UpdateBookForOther();
                },
                AcceptAction = model =>
                {
                    ActiveBooked.OtherUser = model;
                    // The row shows the phone and is highlighted only when the phone is non-empty.
                    // An empty phone brings back the default label.
                    UpdateBookForOther(model.Phone, !string.IsNullOrEmpty(model.Phone));
                    PageMap.Back();
                }
            }));
        }
    }
}
