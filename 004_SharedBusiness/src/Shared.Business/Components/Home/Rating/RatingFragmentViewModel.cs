/*
 * Runs the after-trip rating screen. The user picks a star count, may write a note on the
 * edit-note page, may tap a feedback item, and then submits. UpdateParam must run before
 * SetContent or SendRating, because both read the active booking through _param. Rating, RateInfo
 * and _rateSelected hold the user's choices, and SendRating packs them into one feedback request.
 * Both a successful response and the back command end in DoneBooking.
 */
using Shared.Business;
using Shared.Business.Base;
using Shared.Business.Components.Home.Main;
using Shared.Business.Form;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Connect;
using Shared.Connect.ApiCore;
using Shared.Connect.Http;
using Shared.Core;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using System.Collections.Generic;
using System;
using Xamarin.Forms;
using Syncfusion.ListView.XForms;
using constant = Shared.Business.Storage.Constant;
using Shared.Core.Constant;

namespace Shared.Business.Components.Home.Rating
{
    public partial class RatingFragmentViewModel : MainViewModel
    {
        #region Variables
        private string _rateType;
        private string _rateInfo;

        private int _rating;

        private string _driverName;
        private string _driverImage;
        private double _heightRateList;

        private RatingModel _rateSelected;
        private RatingParam _param;
        #endregion

        #region Commands
        public DelegateCommand BackCommand { get; set; }
        public DelegateCommand SendRatingCommand { get; set; }
        public DelegateCommand TappedCommand { get; set; }
        public DelegateCommand RatingDriverCommand { get; set; }
        public DelegateCommand<object> RatingSelectedCommand { get; set; }
        #endregion

        #region Properties
        public string DriverName { get => _driverName; set => SetProperty(ref _driverName, value, nameof(DriverName)); }
        public string DriverImage { get => _driverImage; set => SetProperty(ref _driverImage, value, nameof(DriverImage)); }
        public string RateType { get => _rateType; set => SetProperty(ref _rateType, value, nameof(RateType)); }
        public string RateInfo { get => _rateInfo; set => SetProperty(ref _rateInfo, value, nameof(RateInfo)); }
        public int Rating { get => _rating; set => SetProperty(ref _rating, value, nameof(Rating)); }
        public double HeightRateList { get => _heightRateList; set => SetProperty(ref _heightRateList, value, nameof(HeightRateList)); }
        public Color RatingColor { get => _ratingColor; set => SetProperty(ref _ratingColor, value, nameof(RatingColor)); }
        /// <summary>
        /// This throws while _param is still null, so UpdateParam has to supply the parameter
        /// first.
        /// </summary>
        private ActiveBookedStore BookedParam => _param.ActiveBooked;
        #endregion

        #region Constructor
        /// <summary>
        /// Starts with the placeholder label and a gray placeholder note. The empty RatingModel
        /// means a send without a tapped feedback item carries that model's default id of 0.
        /// </summary>
        public RatingFragmentViewModel()
        {
            _rateType = Strings.RatingType;
            _rateInfo = Strings.DialogRateContentNote;
            _ratingColor = Colors.ColorGray;
            _rateSelected = new RatingModel();

            BackCommand = new DelegateCommand(Back, 500);
            TappedCommand = new DelegateCommand(OnItemTapped, 500);
            RatingDriverCommand = new DelegateCommand(RatingDriver, 500);
            SendRatingCommand = new DelegateCommand(SendRating, 500);
            RatingSelectedCommand = new DelegateCommand<object>(OnTapRatingSelected, 500);            
        }
        #endregion

        #region Work
        public void UpdateParam(RatingParam param)
        {
            _param = param;
        }

        protected override void SetContent()
        {
            // When driver info is missing, the name falls back to empty but the avatar link stays
            // null.
            DriverName = BookedParam.DriverInfo?.Name ?? string.Empty;
            DriverImage = BookedParam.DriverInfo?.AvatarLink;
        }

        private void Back()
        {
            DoneBooking();
        }

        private void OnItemTapped()
        {
            // Maps the current star count to a label. For example, Rating 3 gives RatingGood,
            // while 0 or any value outside 1 to 5 restores the RatingType placeholder.
            switch (Rating)
            {
                case 1:
                    RateType = Strings.RatingLow;
                    break;
                case 2:
                    RateType = Strings.RatingModerate;
                    break;
                case 3:
                    RateType = Strings.RatingGood;
                    break;
                case 4:
                    RateType = Strings.RatingGreat;
                    break;
                case 5:
                    RateType = Strings.RatingExcellent;
                    break;
                default:
                    RateType = Strings.RatingType;
                    break;
            }
        }

        private void RatingDriver()
        {
            // RateInfo holds the placeholder text while no note exists. It is swapped for an empty
            // string here so the placeholder never appears as editable text.
            var note = RateInfo == Strings.DialogRateContentNote ? "" : RateInfo;
            PageMap.ShowEditNotePage(new EditNotePageParams
            {
                Title = Strings.RatingContentNote,
                Text = note,
                TextHolder = Strings.DialogRateContentNote,
                Accept = (text) =>
                {
                    // Empty input puts back the placeholder and gray colour. SendRating later
                    // relies on that placeholder to send an empty note.
                    if (!String.IsNullOrEmpty(text))
                    {
                        RateInfo = text;
                        RatingColor = Color.Black;
                    }
                    else
                    {
                        RateInfo = Strings.DialogRateContentNote;
                        RatingColor = Colors.ColorGray;
                    }

                    // Both accept and cancel close the edit page themselves, so the note page
                    // never stays open after a choice.
                    PageMap.Back();
                },
                Cancel = () =>
                {
                    PageMap.Back();
                }
            });
        }

        private async void SendRating()
        {
            // Returns early when NetworkDialog.Enable yields false. A Rating below 1, including
            // the starting value 0, is then rejected with a toast.
            if (!await NetworkDialog.Enable()) return;

            if (Rating < 1)
            {
                Toast.Show(Strings.DialogRateContentNull, ToastDuration.Second2);
                return;
            }

            // The byte cast is lossless because Rating is at least 1 here and the labels cover 1
            // to 5. BookingTime is the whole seconds between now and CaughtTime, found as the
            // difference of their CurrentSeconds values and cast to int.
            var request = new BookingFeedbackRequest
            {
                Phone = SessionStore.User.Phone,
                Password = SessionStore.User.Password,
                BookCode = BookedParam.BookCode,
                StrDriverCode = BookedParam.DriverInfo.DriverCode,
                CompanyId = BookedParam.Company.CompanyKey,
                RateNumber = (byte)Rating,
                 Notes = RateInfo == Strings.DialogRateContentNote ? "" : RateInfo,
                 BookingTime = (int)(DateTimeOffset.Now.CurrentSeconds() - BookedParam.CaughtTime.CurrentSeconds()),

                FeedbackTypeId = _rateSelected.FeedbackTypeId,
                RatingNoteID = _rateSelected.FeedbackTypeId,
                Files = new List<FileUpload>()
            };

            // A response whose BookingFeedback is null counts as an error and goes to OnError.
            // Only a response judged successful finishes the booking.
            await new DriverFeedbackController().IsWaiting(true).SetWaitingMessage(Strings.DialogRateWattingTitle).OnSubscribe(request)
                .IsError(response => response.BookingFeedback == null)
                .OnError(OnError)
                .OnComplete(response =>
                {
                    DoneBooking();
                });
        }

        public void OnError(ErrorCode i, BookingFeedbackResponse response)
        {
            // Shows the same failure toast whatever the error code or response, and the screen
            // stays open for another try.
            Shared.Core.Dialog.Toast.Show(Strings.DialogRateSendFail, ToastDuration.Second2);
        }

        private void OnTapRatingSelected(object obj)
        {            
            // Stores the tapped list item as the chosen feedback reason that SendRating reads. The
            // cast expects the tap arguments' item data to be a RatingModel.
            _rateSelected = (RatingModel)(obj as Syncfusion.ListView.XForms.ItemTappedEventArgs).ItemData;
        }

        #region Booking
        private void DoneBooking()
        {
            // Shared by Back and a successful send. It returns the booking fragment in its
            // done-and-load state, then shows the thank-you popup for the booking's resource.
            NextFragment.ShowBookingFragmentOfTrip(constant.BookingFragmentByTrip.BackWithDoneStateAndLoad);
            PageMap.NavigationNextPage.ShowThankPopup(BookedParam.Resource);
        }
        #endregion

        #endregion

    }
}
