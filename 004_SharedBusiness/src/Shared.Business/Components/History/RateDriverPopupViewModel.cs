/*
 * Drives a popup where the user rates a driver for a past booking. The user picks a star rating,
 * one feedback reason from a list filtered to that rating, and an optional note, then submits
 * them. The full reason list comes from a local RateNoteDao cache, which is refreshed from the
 * server when it is empty or its stored version lags behind. RatingDriverList is the part of that
 * cache matching the current Rating. Writing a note closes the popup and opens an edit page; its
 * Accept reopens the popup with the rating, selected reason and text passed back in, and the
 * second constructor restores them. Confirming posts the feedback and closes the popup on success,
 * on a rejected status and on error.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Shared.Business.Base;
using Shared.Business.Form;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Connect;
using Shared.Connect.ApiCore;
using Shared.Connect.Http;
using Shared.Connect.Http.Core;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Strings = Shared.Core.Resources.Strings;
using Colors = Shared.Business.Resources.Colors;
using Newtonsoft.Json;
using Shared.Core.Log;
using Xamarin.Essentials;
using Xamarin.Forms;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.Buttons;
using Syncfusion.DataSource.Extensions;

namespace Shared.Business.Components.History
{
    public partial class RateDriverPopupViewModel : BaseViewModel
    {
        /// <summary>
        /// Past booking being rated; it supplies the driver name, booking code, company id and
        /// booking time that go into the feedback request.
        /// </summary>
        public HistoryModel _history;
        private ObservableCollection<RatingPopupModel> _ratingDriverList;
        /// <summary>
        /// Reason the user has chosen. It starts as an empty model, so confirming without picking a
        /// reason sends that empty model's FeedbackTypeId.
        /// </summary>
        private RatingPopupModel _rateSelected = new RatingPopupModel();
        /// <summary>
        /// Every cached reason across all ratings. RatingDriverList is filtered from it by Rating,
        /// so changing the star count needs no new fetch.
        /// </summary>
        private ObservableCollection<RatingPopupModel> TempRateList;
        private int _rating;
        private int _heightRatingDriverList;
        /// <summary>
        /// Holds the placeholder text until a note is entered; ConfirmRating and OnNoteDriver treat
        /// a value equal to the placeholder as an empty note.
        /// </summary>
        private string _rateInfo = Strings.DialogRateContentNote;
        /// <summary>
        /// Invoked only after the server reports Status 1, not on failure and not when the popup is
        /// ignored.
        /// </summary>
        private Action _callback { get; set; }
        private DelegateCommand<object> _stateChangedCommand;
        private string _driverName;

        /// <summary>
        /// Sets only the gray color; the commands, the history and the lists are left null.
        /// </summary>
        public RateDriverPopupViewModel()
        {
            _ratingColor = Colors.ColorGray;
        }

        public RateDriverPopupViewModel(HistoryModel history, Action callback)
        {
            _ratingColor = Colors.ColorGray;

            _callback = callback;
            _history = history;
            // Zero means no star has been chosen yet, and ConfirmRating rejects any value below 1.
            Rating = 0;
            DriverName = _history.NameDriver;
            RatingSelectedCommand = new DelegateCommand<object>(OnRatingSelected, 500);
            RatingChangeCommand = new DelegateCommand(OnRatingChange, 500);
            NoteCommand = new DelegateCommand(OnNoteDriver, 500);
            IgnoreCommand = new DelegateCommand(IgnoreRating, 500);
            ConfirmCommand = new DelegateCommand(() => ConfirmRating(), 500);
            StateChangedCommand = new DelegateCommand<object>(OnRadioStateChange, 500);
            // With Rating at 0, the first filtered list holds only reasons whose Rating is 0.
            GetRatingDriverList();
        }

        /// <summary>
        /// Rebuilds the popup after the note page, carrying the earlier rating, selected reason and
        /// note so that nothing already chosen is lost.
        /// </summary>
        public RateDriverPopupViewModel(HistoryModel history, int rating, RatingPopupModel rateSelected, string note, Action callback)
        {
            _ratingColor = Colors.ColorGray;
            _callback = callback;
            _history = history;
            Rating = rating;
            DriverName = _history.NameDriver;
            _rateSelected = rateSelected;

            // An empty note keeps the placeholder and its gray color, while real text is shown in
            // black.
            if (!string.IsNullOrEmpty(note))
            {
                RateInfo = note;
                RatingColor = Color.Black;
            }

            RatingSelectedCommand = new DelegateCommand<object>(OnRatingSelected, 500);
            RatingChangeCommand = new DelegateCommand(OnRatingChange, 500);
            NoteCommand = new DelegateCommand(OnNoteDriver, 500);
            IgnoreCommand = new DelegateCommand(IgnoreRating, 500);
            ConfirmCommand = new DelegateCommand(() => ConfirmRating(), 500);
            StateChangedCommand = new DelegateCommand<object>(OnRadioStateChange, 500);
            GetRatingDriverList();
            // Unlike the first constructor, this one also restores the list height and highlights
            // the reason kept in _rateSelected.
            SetHeightRatingList();
            SelectFeedbackType();
        }

        public DelegateCommand<object> RatingSelectedCommand { get; set; }
        public DelegateCommand RatingChangeCommand { get; set; }
        public DelegateCommand NoteCommand { get; set; }
        public DelegateCommand IgnoreCommand { get; set; }
        public DelegateCommand ConfirmCommand { get; set; }

        public DelegateCommand<object> StateChangedCommand
        {
            get => _stateChangedCommand;
            set => SetProperty(ref _stateChangedCommand, value);
        }

        public int Rating
        {
            get => _rating;
            set => SetProperty(ref _rating, value);
        }


        public Color RatingColor
        {
            get => _ratingColor;
            set => SetProperty(ref _ratingColor, value);
        }

        public string RateInfo
        {
            get => _rateInfo;
            set => SetProperty(ref _rateInfo, value);
        }

        public int HeightRatingDriverList
        {
            get => _heightRatingDriverList;
            set => SetProperty(ref _heightRatingDriverList, value);
        }

        public string DriverName
        {
            get => _driverName;
            set => SetProperty(ref _driverName, value);
        }

        public ObservableCollection<RatingPopupModel> RatingDriverList
        {
            get => _ratingDriverList;
            set => SetProperty(ref _ratingDriverList, value);
        }

        /// <summary>
        /// Declared async void, so callers carry on before any server fetch finishes;
        /// RatingDriverList is assigned only after that fetch completes.
        /// </summary>
        private async void GetRatingDriverList()
        {
            var listFeedback = RateNoteDao.GetAll();

            TempRateList = listFeedback.Select(c => new RatingPopupModel(c)).ToObservableCollection();

            // A missing version row becomes a new VersionData, whose RateNote and OldRateNote are
            // compared below.
            var versionData = VersionDataDao.GetLastOrDefault() ?? new VersionData();
            int newRateNoteVersion = versionData.RateNote;
            int oldRateNoteVersion = versionData.OldRateNote;
            
            // Refetch when nothing is cached or the server version is newer. For example, RateNote
            // 5 against OldRateNote 3 triggers a request with CurrentVersion 3.
            if (TempRateList == null || TempRateList.Count == 0 || newRateNoteVersion > oldRateNoteVersion)
            {
                var request = new GetFeedbackMenuRequest
                {
                    UserName = SessionStore.User.Name,
                    CurrentVersion = oldRateNoteVersion
                };
                
                // A null Feedbacks counts as an error and replaces TempRateList with an empty
                // list, so the popup shows no reasons instead of cached ones.
                await new GetFeedbackMenuController()
                    .OnSubscribe(request)
                    .IsError(response => response.Feedbacks == null)
                    .OnError((i, response) => { TempRateList = new ObservableCollection<RatingPopupModel>(); })
                    .OnComplete(response =>
                    {
                        if (response.Feedbacks != null)
                        {
                            RateNoteDao.Inserts(response.Feedbacks);
                            TempRateList = RateNoteDao.GetAll().Select(c => new RatingPopupModel(c)).ToObservableCollection();
                            // Recording the new version stops the next popup from refetching; in
                            // the example above, OldRateNote becomes 5.
                            versionData.OldRateNote = newRateNoteVersion;
                            VersionDataDao.Update(versionData);
                        }
                    });
            }
            
            // Runs whether or not a fetch happened, narrowing the list to the reasons for the
            // current star count.
            RatingDriverList = TempRateList.Where(c => c.Rating == Rating).ToObservableCollection();
        }

        private void OnRatingSelected(object obj)
        {
            // Takes the tapped row from the Syncfusion ItemTappedEventArgs and marks it as the one
            // active reason.
            _rateSelected = (obj as Syncfusion.ListView.XForms.ItemTappedEventArgs).ItemData as RatingPopupModel;
            SelectFeedbackType();
        }

        /// <summary>
        /// Matches by FeedbackTypeId rather than by reference, so a selection passed back into the
        /// second constructor still finds its row in the rebuilt list.
        /// </summary>
        private void SelectFeedbackType()
        {
            if (RatingDriverList == null) return;
            foreach (var rate in RatingDriverList)
            {
                if (rate.FeedbackTypeId == _rateSelected.FeedbackTypeId)
                {
                    rate.IsActive = true;
                    rate.TextColor = Core.Resources.Colors.Primary;
                }
                else
                {
                    rate.IsActive = false;
                    rate.TextColor = Color.Black;
                }
            }
        }

        private void OnRatingChange()
        {
            // Changing the star count clears the chosen reason, since each reason belongs to one
            // rating, and resets every row to inactive black.
            _rateSelected = new RatingPopupModel();
            RatingDriverList = TempRateList?.Where(c => c.Rating == Rating).ToObservableCollection();

            foreach (var rate in RatingDriverList)
            {
                rate.IsActive = false;
                rate.TextColor = Color.Black;
            }

            SetHeightRatingList();
        }

        /// <summary>
        /// Each row is 40 units tall, so three reasons give a height of 120, and the last row loses
        /// its divider. An empty or null list leaves the height at 0.
        /// </summary>
        private void SetHeightRatingList()
        {
            HeightRatingDriverList = 0;
            int count = RatingDriverList?.Count ?? 0;
            if (count <= 0) return;
            RatingDriverList[count - 1].IsDivide = false;
            HeightRatingDriverList = 40 * count;
        }

        private void OnNoteDriver()
        {
            RateDriverPopup.Dismiss();
            // The placeholder is turned into an empty string so the edit page opens blank and
            // shows the placeholder as hint text instead.
            var note = RateInfo == Strings.DialogRateContentNote ? "" : RateInfo;
            PageMap.ShowEditNotePage(new EditNotePageParams
            {
                Title = Strings.RatingContentNote,
                Text = note,
                TextHolder = Strings.DialogRateContentNote,
                Accept = async text =>
                {
                    // Reopens the popup with the current rating, reason and edited text, then pops
                    // the edit page.
                    await RateDriverPopup.Show(_history, Rating, _rateSelected, text, _callback);
                    PageMap.Back();
                },
                Cancel = PageMap.Back
            });
        }

        private void IgnoreRating()
        {
            RateDriverPopup.Dismiss();
        }

        private void OnRadioStateChange(object value)
        {
            // Finds the reason whose Content equals the radio button's label text; the Logger
            // lines only trace the match.
            var selectedRadioButtonText = (value as SfRadioButton).Text;
            _rateSelected = RatingDriverList.FirstOrDefault(c => c.Content.Equals(selectedRadioButtonText));
            Logger.Debug("=====ratetrace=====");
            Logger.Debug(selectedRadioButtonText);
            Logger.Debug(_rateSelected);
            Logger.Debug("=====ratetrace=====");
            SelectFeedbackType();
        }

        private async void ConfirmRating()
        {
            // The network is checked first, so an offline user gets the network dialog before any
            // rating check.
            if (!await NetworkDialog.Enable()) return;

            if (Rating < 1)
            {
                Toast.Show(Strings.DialogRateContentNull);
                return;
            }

            // BookingTime is the seconds elapsed since the booking; for example, a current value
            // of 5000 and a BookTime of 2000 give 3000. The same reason id fills both
            // FeedbackTypeId and RatingNoteId, and the file list is empty.
            var request = new BookingFeedbackRequestLater
            {
                Phone = SessionStore.User.Phone,
                Password = SessionStore.User.Password,
                BookCode = _history.BookCode,
                CompanyId = _history.CompanyId,
                RateNumber = (byte) Rating,
                Notes = RateInfo == Strings.DialogRateContentNote ? "" : RateInfo,
                BookingTime = (int) (DateTimeExtender.CurrentSeconds(DateTimeOffset.Now) - _history.BookTime),
                FeedbackTypeId = _rateSelected.FeedbackTypeId,
                RatingNoteId = _rateSelected.FeedbackTypeId,
                Files = new System.Collections.Generic.List<FileUpload>()
            };

            // Shows a waiting message during the call, and a null response is routed to OnError
            // instead of OnSuccesss.
            await new DriverFeedbackLaterController()
                .IsWaiting()
                .SetWaitingMessage(Strings.DialogRateWattingTitle)
                .OnSubscribe(request)
                .IsError(response => response == null)
                .OnError((i, response) => { OnError(i, response); })
                .OnComplete(response => { OnSuccesss(response); });
        }

        private void OnError(ErrorCode i, BookingFeedbackResponseLater response)
        {
            Toast.Show(Strings.DialogRateSendFail);
            RateDriverPopup.Dismiss();
        }

        private void OnSuccesss(BookingFeedbackResponseLater response)
        {
            // Only Status 1 counts as success; any other status shows the failure toast, and the
            // popup is closed in both cases.
            if (response.Status == 1)
            {
                _callback.Invoke();
                Toast.Show(Strings.DialogRateSendSuccess);
            }
            else
                Toast.Show(Strings.DialogRateSendFail);

            RateDriverPopup.Dismiss();
        }
    }
}
