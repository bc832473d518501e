/*
 * Drives the post-trip driver rating screen. UpdateParam must supply the booking before SetContent
 * runs, because InitView and every later step read the booking through Param. InitView shows the
 * driver and fetches the feedback menu, which fills RatingDict with one RatingStarViewModel per
 * star value and stores the list in the session. ShowItemTapped turns the entry for the current
 * Rating into the DataSet of reason chips. Tapping a chip toggles it, and SendRating validates and
 * posts the rating with the active reason ids. A successful send, a failed send and BackCommand
 * all end in DoneBooking.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using Shared.Business.Components.Home.Rating;
using Shared.Business.Components.Home.Main;
using Shared.Business.Form;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Constant;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Controller;
using Shared.Connect.Http;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Syncfusion.ListView.XForms;
using Syncfusion.DataSource.Extensions;
using Shared.Core.Extender;
using Syncfusion.DataSource;
using Xamarin.Forms;
using Shared.Business.Languages;
using System.Net.Http.Headers;

namespace Shared.Business.PartnerComponents.WeldeMex.Rating
{
    public class RatingMainGridViewModel : MainViewModel
    {
        private RatingStarViewModel _ratingStarViewModel;
        private string _rateInfo;
        private string _driverName;
        private string _driverImage;
        private ObservableCollection<RatingItemViewModel> _dataSet;

        public DelegateCommand BackCommand { get; set; }

        public DelegateCommand SendRatingCommand { get; set; }

        public DelegateCommand TappedCommand { get; set; }

        public DelegateCommand FeedbackCommand { get; set; }

        public DelegateCommand<object> RatingSelectedCommand { get; set; }

        public ObservableCollection<RatingItemViewModel> DataSet
        {
            get => _dataSet;
            set => SetProperty(ref _dataSet, value);
        }

        public string DriverName
        {
            get => _driverName;
            set => SetProperty(ref _driverName, value);
        }

        public string DriverImage
        {
            get => _driverImage;
            set => SetProperty(ref _driverImage, value);
        }

        public RatingStarViewModel RatingStarViewModel
        {
            get => _ratingStarViewModel;
            set => SetProperty(ref _ratingStarViewModel, value);
        }

        public string RateInfo
        {
            get => _rateInfo;
            set => SetProperty(ref _rateInfo, value);
        }

        /// <summary>
        /// Defaults to 5, and GetFeedbackDrivers also resets it to 5 when the menu loads, so the
        /// screen opens on the five-star reasons.
        /// </summary>
        private int _rating = 5;

        public int Rating
        {
            get => _rating;
            set => SetProperty(ref _rating, value);
        }

        private Color _ratingColor;

        public Color RatingColor
        {
            get => _ratingColor;
            set => SetProperty(ref _ratingColor, value);
        }

        /// <summary>
        /// Keyed by the star value from the server's feedback menu and empty until
        /// GetFeedbackDrivers completes. ShowItemTapped does nothing while there is no entry for
        /// the current Rating.
        /// </summary>
        protected readonly Dictionary<RatingStarType, RatingStarViewModel> RatingDict =
            new Dictionary<RatingStarType, RatingStarViewModel>();

        protected RatingParam Param;

        /// <summary>
        /// Throws a NullReferenceException if read before UpdateParam has set Param.
        /// </summary>
        protected ActiveBookedStore BookedParam => Param.ActiveBooked;

        public RatingMainGridViewModel()
        {
            BackCommand = new DelegateCommand(Back);
            TappedCommand = new DelegateCommand(ShowItemTapped);
            FeedbackCommand = new DelegateCommand(ShowEditNotePage);
            SendRatingCommand = new DelegateCommand(SendRating);
            RatingSelectedCommand = new DelegateCommand<object>(OnTapRatingSelected);
        }

        public virtual void UpdateParam(RatingParam param)
        {
            Param = param;
        }

        protected override void SetContent()
        {
            InitView();
        }

        public void InitView()
        {
            // The name falls back to an empty string, while a missing avatar link leaves
            // DriverImage null.
            DriverName = BookedParam.DriverInfo?.Name ?? string.Empty;
            DriverImage = BookedParam.DriverInfo?.AvatarLink;
            GetFeedbackDrivers();
        }

        private void Back()
        {
            DoneBooking();
        }

        /// <summary>
        /// Returns true for every back press; the ways off this screen shown here are BackCommand
        /// and the send outcomes, each through DoneBooking.
        /// </summary>
        public override bool OnBackButtonPressed()
        {
            return true;
        }

        protected virtual void ShowItemTapped()
        {
            // Casts the current star count to RatingStarType for the lookup, so Rating 3 reads the
            // entry for value 3. With no entry, both RatingStarViewModel and DataSet keep their
            // previous values.
            var ratingStarViewModel = RatingDict.TryGet((RatingStarType)Rating);
            if (ratingStarViewModel == null) return;

            RatingStarViewModel = ratingStarViewModel;

            var list = ratingStarViewModel.NoteList;
            // A new collection is built on each call, which discards any reasons selected under
            // the previous star count. A star with no notes yields an empty list rather than null.
            var dataSet = list?.Select(e => new RatingItemViewModel(e))
                ?.ToObservableCollection();

            if (dataSet == null)
            {
                DataSet = new ObservableCollection<RatingItemViewModel>();
                return;
            }

            DataSet = dataSet;
        }

        protected virtual void ShowEditNotePage()
        {
            // Accept stores the edited note in RateInfo before leaving the editor; Cancel leaves
            // RateInfo untouched.
            PageMap.ShowEditNotePage(new EditNotePageParams
            {
                Title = Strings.RatingContentNote,
                Text = RateInfo,
                TextHolder = Strings.DialogRateContentNote,
                Accept = text =>
                {
                    RateInfo = text;
                    PageMap.Back();
                },
                Cancel = () => { PageMap.Back(); }
            });
        }

        protected bool IsValidate()
        {
            // A rating below 1 is rejected outright.
            if (Rating < 1)
            {
                Toast.Show(Strings.DialogRateContentNull);
                return false;
            }

            //gui star < 5 va check danh sach lý do trong star do < 5
            if (Rating < 5 && !DataSet.Empty())
            {
                // For example, Rating 3 with three chips and none active fails with the reason
                // toast. A rating of 5 or more skips this check entirely.
                var isLast = DataSet.Any(e => e.IsActive);
                if (!isLast)
                {
                    Toast.Show(Strings.PleaseSpecifyReason);
                    return false;
                }
            }

            return true;
        }

        protected virtual async void SendRating()
        {
            // Returns before validation when NetworkDialog.Enable reports false, so no validation
            // toast is shown in that case.
            var enable = await NetworkDialog.Enable();

            if (!enable) return;

            if (!IsValidate()) return;

            // Booking time is the seconds between CaughtTime and now, as given by CurrentSeconds:
            // caught at 1000 with now at 1360 gives 360. It stays 0 when CaughtTime is not
            // positive, and any exception here also yields 0 instead of stopping the send.
            var bookingTime = 0;
            try
            {
                if (BookedParam.CaughtTime.CurrentSeconds() > 0)
                {
                    bookingTime = (int)(DateTime.Now.CurrentSeconds() - BookedParam.CaughtTime.CurrentSeconds());
                }
            }
            catch
            {
                bookingTime = 0;
            }

            // Only active chips contribute their FeedbackTypeId, and the list is null when DataSet
            // is null. Rating is narrowed to a byte for RateNumber.
            BookingFeedbackV3Request rq = new BookingFeedbackV3Request()
            {
                Phone = SessionStore.User.Phone,
                Password = SessionStore.User.Password,
                BookCode = BookedParam.BookCode,
                StrDriverCode = BookedParam.DriverInfo.DriverCode,
                CompanyId = BookedParam.Company.CompanyKey,
                RateNumber = (byte)Rating,
                Notes = RateInfo,
                BookingTime = bookingTime,
                FeedbackTypeIdList = DataSet?.Where(e => e.IsActive)?.Select(e => e.FeedbackTypeId)?.ToList()
            };
            // Requests a waiting indicator with the rate-sending message. Success and failure
            // (through OnError) both leave the screen via DoneBooking, so a failed rating is not
            // retried here.
            await new DriverFeedbackV3Controller()
                .IsWaiting(true)
                .SetWaitingMessage(Strings.DialogRateWattingTitle)
                .OnSubscribe(rq)
                .OnError(OnError)
                .OnComplete(response =>
                {
                    DoneBooking();
                });
        }

        /// <summary>
        /// Shows the send-failure toast, then closes the rating flow the same way a success does.
        /// </summary>
        public void OnError(ErrorCode i, HttpResponse<BookingFeedbackV3Response> response)
        {
            Toast.Show(Strings.DialogRateSendFail);
            DoneBooking();
        }

        protected virtual async void GetFeedbackDrivers()
        {
            GetFeedbackMenuRequest rq = new GetFeedbackMenuRequest()
            {
                UserName = SessionStore.User.Name
            };

            // IsError treats a response without a Feedbacks list as an error.
            await new GetFeedbackMenuV2Controller()
                .OnSubscribe(rq)
                .IsError(response => response?.Data?.Feedbacks == null)
                .OnFinish(() =>
                {
                    // Resets Rating to 5 and rebuilds DataSet from whatever RatingDict holds; if
                    // there is no five-star entry, ShowItemTapped changes nothing.
                    Rating = 5;
                    ShowItemTapped();
                })
                .OnComplete(response =>
                {
                    // Each star's menu becomes a RatingStarViewModel keyed by its Rating, and the
                    // raw list is also kept in SessionStore.Current.RatingStars.
                    response.Feedbacks.ForEach(e => { RatingDict.Put(e.Rating, new RatingStarViewModel().Update(e)); });
                    SessionStore.Current.RatingStars = response.Feedbacks;
                    Rating = 5;
                });
        }

        private void OnTapRatingSelected(object obj)
        {
            // Tap arguments that are not Syncfusion ItemTappedEventArgs give no selection, so
            // nothing toggles, but the recolour loop below still runs.
            var data = (obj as Syncfusion.ListView.XForms.ItemTappedEventArgs)?.ItemData;
            var selected = (RatingItemViewModel)data;
            if (selected != null)
            {
                selected.IsActive = !selected.IsActive;
            }

            // Repaints every chip from its IsActive flag rather than only the tapped one. Active
            // chips get the primary colour with white text, and inactive ones get the default pair
            // set in the RatingItemViewModel constructor.
            foreach (var item in DataSet)
            {
                if (item.IsActive)
                {
                    item.Color = Shared.Core.Resources.Colors.Primary;
                    item.TextColor = Color.White;
                }
                else
                {
                    item.Color = Shared.Business.Resources.Colors.FeedbackReasonInactiveColor;
                    item.TextColor = Shared.Business.Resources.Colors.TextColorDark;
                }
            }
        }

        /// <summary>
        /// Returns the booking fragment to its done state and shows the thank-you popup for the
        /// booking's Resource. If either call throws, it falls back to a plain PageMap.Back().
        /// </summary>
        protected void DoneBooking()
        {
            try
            {
                NextFragment.ShowBookingFragmentOfTrip(BookingFragmentByTrip.BackWithDoneStateAndLoad);
                PageMap.NavigationNextPage.ShowThankPopup(BookedParam.Resource);
            }
            catch (Exception)
            {
                PageMap.Back();
            }
        }
    }
}
