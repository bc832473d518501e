/*
 * A booking confirmation screen for the GalteTix flavour, built on the shared confirm view model
 * and its ActiveBooked, ConfirmBookingProperty and Property state. The constructor restores the
 * book-for-other indicator, fills a default driver note, seeds the wallet and utilities view
 * models and builds a header and footer bound by path strings. Picking utilities fetches the
 * active list from the server, merges earlier choices into a popup, then writes the confirmed
 * items back to ActiveBooked and rechecks the price. The wallet balance starts from the session
 * cache and is refreshed after SetContent, which also rewrites that cache.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Shared.Business.Components.Home.BookConfirm;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Confirm.BookOtherUser;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.MemberCard;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Utilities;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Controller;
using Shared.Connect.Controller.Card;
using Shared.Connect.Controller.Wallet;
using Shared.Connect.Http;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Syncfusion.DataSource.Extensions;
using Xamarin.Forms;
using Strings = Shared.Core.Resources.Strings;

namespace Shared.Business.PartnerComponents.GalteTix.Book
{
    /// <summary>
    /// Every member used in the constructor body comes from the base type, which has already run
    /// its constructor by then.
    /// </summary>
    public class BookingConfirmFragmentGalteTixViewModel : BookingConfirmFragmentViewModel
    {
        private IconTextViewModel<double> _walletViewModel;
        public IconTextViewModel<double> WalletViewModel { get => _walletViewModel; private set => SetProperty(ref _walletViewModel, value); }

        /// <summary>
        /// Text holds the summed Amount of all chosen services, not the number of distinct
        /// services.
        /// </summary>
        private LabelViewModel<int> _utilitiesViewModel;
        public LabelViewModel<int> UtilitiesViewModel { get => _utilitiesViewModel; set => SetProperty(ref _utilitiesViewModel, value); }

        public BookingConfirmFragmentGalteTixViewModel() : base()
        {
            // A non-empty phone marks the indicator active. This first call also creates
            // ConfirmBookingProperty.BookForOther.
            UpdateBookForOther(ActiveBooked.OtherUser?.Phone, !string.IsNullOrEmpty(ActiveBooked.OtherUser?.Phone));
            // A note that is only whitespace is also replaced by the placeholder text.
            if (string.IsNullOrWhiteSpace(ConfirmBookingProperty.NoteViewModel.Text)) ConfirmBookingProperty.NoteViewModel.Text = Strings.ConfirmOrderRecvDriverNoteHolder;
            InitWalletUtility();
            InitUtilities();
            InitHeaderAndFooter();
            // PickupAddress is computed and raises no change of its own, so any change on the
            // source address view model is forwarded under its name to refresh bindings.
            Property.SrcAddressVm.PropertyChanged += (sender, args) => OnPropertyChanged(nameof(PickupAddress));
        }
        /// <summary>
        /// Tapping the destination field opens the address search. After a pick, the promotion is
        /// reset before the price and sale-off code are rechecked. The right-side add command
        /// exists but starts hidden.
        /// </summary>
        protected override Business.Form.AddressLayoutViewModel InitToAddressVm() => new Business.Form.AddressLayoutViewModel(() => { Property.ShowSearchDstAddress(MapManager, ActiveBooked, () => { ResetPromotionByUpdateToAddress(); CheckPriceAndSaleOffCodeChangeAddress(); }); })
        {
            RightCommand = new DelegateCommand(() => { Property.TapRightDstAddressExecute(MapManager, ActiveBooked, CheckPriceAndSaleOffCodeChangeAddress); }),
            IsVisibleRight = false,
            LeftIcon = "\uF3C5",
            RightIcon = "\uF067",
            LeftIconOver = string.Empty,
        };

#region Pickup, header and footer

        public string PickupAddress => Property.SrcAddressVm.Text;

        public System.Windows.Input.ICommand StartTextCommand => Property.SrcAddressVm.Command;

        /// <summary>
        /// Both commands expose the same source address command, so either tap target behaves
        /// identically.
        /// </summary>
        public System.Windows.Input.ICommand StartChangeAddressTapCommand => Property.SrcAddressVm.Command;

        public ViewViewModel WrapStyleViewModel { get; } = new ViewViewModel();

        // The header shows the vehicle type and, once asked, its price; the footer the Book button.
        private void InitHeaderAndFooter()
        {
            var vehicleName = new Label { FontAttributes = FontAttributes.Bold, TextColor = Business.Resources.Colors.GalteTixColorBlack, HorizontalOptions = LayoutOptions.StartAndExpand };
            // Binding paths are strings resolved against the views' BindingContext at runtime. A
            // renamed property is not caught at compile time and the label just shows nothing.
            vehicleName.SetBinding(Label.TextProperty, "ConfirmBookingProperty.ActiveVehicleTypeModel.VehicleName");
            var price = new Label { FontAttributes = FontAttributes.Bold, TextColor = Core.Resources.Colors.Primary };
            price.SetBinding(Label.TextProperty, "ConfirmBookingProperty.ActiveVehicleTypeModel.PriceEstimate.Text");
            ConfirmBookingProperty.Header = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { vehicleName, price } };

            var bookingButton = new Components.Home.Book.BookingButtonView();
            bookingButton.SetBinding(Button.TextProperty, "Property.BookingButton.Text");
            bookingButton.SetBinding(Button.CommandProperty, "Property.BookingButton.Command");
            ConfirmBookingProperty.Footer = bookingButton;
        }
#endregion

#region Wallet
        protected void InitWalletUtility()
        {
            // A tap refreshes the balance with a waiting indicator. The initial value is the
            // cached member card balance, or 0 when there is none.
            var vm = new IconTextViewModel<double>(async () => await RefreshWalletMoney(true))
            {
                Text = SessionStore.Current.MemberCardModel?.CurrentMoney ?? 0,
                IsVisible = !UiUtils.iOSReviewer(SessionStore.User),
            };
            WalletViewModel = vm;
        }
#endregion

#region Utilities

        private void InitUtilities()
        {
            UtilitiesViewModel = new LabelViewModel<int>(ShowUtilitiesPage);
            Update(ActiveBooked.UtilitiesServices);
        }

        private void Update(System.Collections.Generic.List<UtilitiesService> utilitiesServices)
        {
            // With no services the label shows 0 in gray. Otherwise it shows the sum of Amount in
            // the primary colour, e.g. amounts 2 and 3 show 5.
            if (utilitiesServices.Empty())
            {
                UtilitiesViewModel.Text = 0;
                UtilitiesViewModel.TextColor = Business.Resources.Colors.GalteTixColorGray;
            }
            else
            {
                UtilitiesViewModel.TextColor = Core.Resources.Colors.Primary;
                UtilitiesViewModel.Text = utilitiesServices.Sum(model => model.Amount);
            }
        }

#endregion

        private async void BookForOtherTapExecute() 
        {
            // The config is fetched on every tap. When booking for others is disabled, the stored
            // other user is cleared and the indicator goes back to "0" and inactive.
            var response = await OtherBookingUtils.GetUserBookForOtherConfig();
            if(!response.IsBookForOtherEnable)
            {
                Toast.Show(Strings.AccountDoesNotAllowBookForOther, Core.Constant.ToastDuration.Medium);
                ActiveBooked.ResetOtherUser();
                UpdateBookForOther();
                return;
            }

            // An existing OtherUser object is edited in place, with the card flag set before the
            // page opens.
            var user = ActiveBooked.OtherUser ?? new User();
            user.IsPayWithCard = true;
            PageMap.Next(new BookForOtherPage(new BookForOtherParam
            {
                Model = user,
                IsEditable = response.IsBookForOtherEditable,
                CancelAction = () => {
                    ActiveBooked.ResetOtherUser();
                    UpdateBookForOther();
                },
                AcceptAction = model =>
                {
                    // Accepting stores the returned model, updates the indicator from its phone
                    // and pops the page.
                    ActiveBooked.OtherUser = model;
                    UpdateBookForOther(model.Phone, !string.IsNullOrEmpty(model.Phone));
                    PageMap.Back();
                }
            }));
        }

        /// <summary>
        /// With the default arguments the indicator ends at "0" and inactive. Its visibility is
        /// taken from ConfirmConfig only when the view model is first created.
        /// </summary>
        public void UpdateBookForOther(string text = "", bool active = false)
        {
            if (ConfirmBookingProperty.BookForOther == null)
            {
                ConfirmBookingProperty.BookForOther = new ConfirmIconTextViewModel(BookForOtherTapExecute)
                {
                    IsVisible = ConfirmBookingProperty.ConfirmConfig.IsOtherBook
                };
            }

            // Text is a flag, "1" when a phone was given and "0" otherwise, not the phone itself.
            ConfirmBookingProperty.BookForOther.Text = string.IsNullOrWhiteSpace(text) ? "0" : "1";
            ConfirmBookingProperty.BookForOther.ActiveColor(active);
        }

        protected async void ShowUtilitiesPage()
        {
            // The request asks only for active utilities. A null or empty Data or Utilities counts
            // as no result, which shows the same toast as an error, so no popup opens.
            await new GetActiveUtilitiesController().IsWaiting().OnSubscribe(new GetActiveUtilitiesRequest()
            {
                IsCheckActive = true
            }).IsNoResult(res => res.Data?.Utilities?.Empty() ?? true).OnNoResult(res => { Toast.Show(Strings.NoUtility); }).OnError((i, response) => { Toast.Show(Strings.NoUtility); }).OnComplete(async res =>
            {
                ObservableCollection<UtilityItemViewModel> lists;
                // Earlier choices are matched by ServerId against the item Id and carry their
                // Amount, e.g. a stored ServerId 7 with Amount 2 opens item 7 at 2. Stored
                // services absent from the new list do not appear.
                if (ActiveBooked.UtilitiesServices.Empty())
                {
                    lists = res.Utilities.Select(item => new UtilityItemViewModel(item)).ToObservableCollection();
                }
                else
                {
                    lists = res.Utilities.Select(item =>
                    {
                        var utility = ActiveBooked.UtilitiesServices.FirstOrDefault(model => model.ServerId == item.Id);
                        return utility == null
                            ? new UtilityItemViewModel(item)
                            : new UtilityItemViewModel(item)
                            {
                                Amount = utility.Amount
                            };
                    }).ToObservableCollection();
                    
                }
                // ConfirmUtilities receives the edited list when the popup confirms.
                await LfPopupPage.Show(new UtilitiesPopup(new UtilitiesModalParam
                {
                    List = lists,
                    Callback = ConfirmUtilities
                }));
            });
        }
        private async void ConfirmUtilities(ObservableCollection<UtilityItemViewModel> list)
        {
            // Popups are dismissed first. Only items with Amount above 0 are kept, so clearing
            // every item leaves an empty list and the label returns to 0 in gray.
            await LfPopupPage.DismissAll();
            ActiveBooked.UtilitiesServices = list.Where(model => model.Amount > 0).Select(item => new UtilitiesService
            {
                ServerId = item.Model.Id,
                Name = item.Model.UtilityName,
                Price = item.Model.UtilityPrice,
                TotalPrice = item.TotalPrice,
                Details = item.Model.UtilityDetails,
                Amount = item.Amount,
            }).ToList();
            Update(ActiveBooked.UtilitiesServices);
            // The price and sale-off code are rechecked against the new selection.
            await CheckPriceAndSaleOffCode();
        }

        private async Task RefreshWalletMoney(bool isWaiting)
        {
            // A null response returns early, leaving the shown balance unchanged.
            var response = await BookingUtils.GetMemberCard(isWaiting); if (response == null) return;
            if (response.Status == CardPaymentStatus.Success)
            {
                WalletViewModel.Text = response.CurrentMoney;
                // The cached member card is replaced by a new model holding only the balance, cast
                // to int, e.g. 1500.75 is cached as 1500 while the label shows 1500.75.
                SessionStore.Current.MemberCardModel = new MemberCardModel{CurrentMoney = (int) response.CurrentMoney};
            }
            else
            {
                // Statuses without a mapped message fall back to a generic one. NoBank shows a
                // dialog and every other failure shows a toast.
                var message = MemberCardUtils.MapCardPaymentStatus.TryGet(response.Status) ?? Strings.MemberCardNotSuitable;
                if (response.Status == CardPaymentStatus.NoBank) UnitDialog.Get().SetMessage(message).ShowAsync();
                else Toast.Show(message);
            }
        }
        protected override void RenderFooterView()
        {
            // The step content area shows a FavoriteAddressView built on this view model.
            Property.StepContent = new FavoriteAddressView(this);
            Property.ShowStepContent = true;
        }

        protected override async void SetContent()
        {
            base.SetContent();
            // The balance is refreshed after the base content, without a waiting indicator.
            await RefreshWalletMoney(false);
        }

        public override void OnAppearView()
        {
            base.OnAppearView();
            // Each appearance builds a new FavoriteAddressView in place of the previous step
            // content.
            RenderFooterView();
        }
    }
}
