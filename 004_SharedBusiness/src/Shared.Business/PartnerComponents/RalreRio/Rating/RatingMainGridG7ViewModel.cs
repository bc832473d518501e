/*
 * Drives a post-trip rating screen that collects a star rating, chosen feedback reasons, a
 * free-text note and, when allowed, a tip, then sends them in one feedback request. UpdateParam
 * has to run before SendRating or ShowItemTapped, because it picks the strategy stored in
 * _ratingNoTipProcess: the tip variant when the booking is non-cash and the rating config enables
 * tips, the plain variant otherwise. SendRating checks the network, validates, works out the wait
 * time, builds the request and hands it to that strategy. With a positive tip, the tip strategy
 * first fetches card details, choosing the API by a version flag, and opens a tip payment page
 * whose callback adds the tip and sends the feedback. Every tip amount passes through
 * TipMoneyUpdate, which clamps it into range.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Shared.Business.Components.Home.Rating;
using Shared.Business.Components.MemberCard;
using Shared.Business.Config;
using Shared.Business.Form;
using Shared.Business.PartnerComponents.WeldeMex.Rating;
using Shared.Business.Popups;
using Shared.Business.Storage;
using Shared.Business.VersionConfig;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Controller;
using Shared.Connect.Controller.Card;
using Shared.Connect.Http;
using Shared.Core;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;

namespace Shared.Business.PartnerComponents.RalreRio.Rating
{
    public class RatingMainGridG7ViewModel : RatingMainGridViewModel
    {
        /// <summary>
        /// Preset tip buttons built in the constructor; each one gets its amount and TipMoneyUpdate
        /// as its callback.
        /// </summary>
        private ObservableCollection<TipItemViewModel> _tipItems;

        /// <summary>
        /// The "other reason" choice, flipped by OrtherFeedBackTapExcute; IsValidate then requires
        /// a non-blank note when no listed reason is active.
        /// </summary>
        private bool _isOrtherActive;

        private string _ratingPromptText;

        public string RatingPromptText
        {
            get => _ratingPromptText;
            set => SetProperty(ref _ratingPromptText, value);
        }

        public bool IsOrtherActive
        {
            get => _isOrtherActive;
            set => SetProperty(ref _isOrtherActive, value);
        }

        public ObservableCollection<TipItemViewModel> TipItems
        {
            get => _tipItems;
            set => SetProperty(ref _tipItems, value);
        }

        public LabelViewModel<string, double> TipMoneyEntry { get; set; }

        public LabelViewModel ErrorMessage { get; set; }

        public DelegateCommand OrtherFeedbackTapCommand { get; set; }

        /// <summary>
        /// Upper bound applied by TipMoneyUpdate.
        /// </summary>
        private const int MaxTip = 500000;

        /// <summary>
        /// Lower bound for a positive tip; it is also the first preset amount.
        /// </summary>
        private const int MinTip = 5000;

        /// <summary>
        /// Strategy object that stays null until UpdateParam runs; SendRating and ShowItemTapped
        /// dereference it.
        /// </summary>
        private RatingNoTipProcess _ratingNoTipProcess;
        
        private bool _isTipShow;

        public bool IsTipShow
        {
            get => _isTipShow;
            set => SetProperty(ref _isTipShow, value);
        }

        public RatingMainGridG7ViewModel()
        {
            // The entry label is given OpenEntryMoneyPopup as its action, so a custom amount comes
            // from the popup.
            TipMoneyEntry = new LabelViewModel<string, double>(OpenEntryMoneyPopup);
            TipItems = new ObservableCollection<TipItemViewModel>
            {
                new TipItemViewModel(MinTip, TipMoneyUpdate),
                new TipItemViewModel(10000, TipMoneyUpdate),
                new TipItemViewModel(20000, TipMoneyUpdate),
                new TipItemViewModel(30000, TipMoneyUpdate),
            };
            // Stays hidden until a card check returns a non-success status.
            ErrorMessage = new LabelViewModel(null)
            {
                IsVisible = false
            };
            OrtherFeedbackTapCommand = new DelegateCommand(OrtherFeedBackTapExcute);
            RatingPromptText = Strings.AskRatingLabel;
        }

        public override void UpdateParam(RatingParam param)
        {
            Param = param;
            var enableTip = ConfigParam.GetRatingConfig().IsTip;
            Logger.Debug($"Is enable Tip ===> {enableTip}");
            // Example: a non-cash booking with tips enabled gets RatingTipProcess; a cash booking,
            // or tips disabled in the config, gets RatingNoTipProcess.
            _ratingNoTipProcess = param.ActiveBooked.IsPaymentNotCash && enableTip
                ? new RatingTipProcess(this)
                : new RatingNoTipProcess(this);
        }

        private void OpenEntryMoneyPopup()
        {
            // The popup opens with the current tip, and its Accept goes through TipMoneyUpdate, so
            // typed amounts are clamped the same way as presets.
            var request = new EntryMoneyParam
            {
                Title = Strings.InputMoney,
                PlaceHolder = Strings.InputMoney,
                Value = TipMoneyEntry.Model,
                Accept = TipMoneyUpdate,
            };
            EntryMoneyPopup.Show(request);
        }

        private void TipMoneyUpdate(double value)
        {
            // Examples: 2000 becomes 5000 and 600000 becomes 500000. A value of zero or below
            // passes through unchanged and means no tip.
            if (value < MinTip && value > 0)
            {
                value = MinTip;
            }
            else if (value > MaxTip)
            {
                value = MaxTip;
            }

            TipMoneyEntry.Model = value;
            // With no tip, the label text is cleared rather than showing a formatted zero.
            TipMoneyEntry.Text = value > 0
                ? Utils.FormatVndMoney(value)
                : string.Empty;
        }

        protected override void GetFeedbackDrivers()
        {
            // The API version flag chooses between the V3 feedback menu request and the base
            // class's loading.
            if (VersionApiExtension.IsEnable(VersionApi.V2024082801))
            {
                GetFeedbackDriversV3();
            }
            else
            {
                base.GetFeedbackDrivers();
            }
        }

        /// <summary>
        /// This runs as async void, so the caller does not wait for the menu. CurrentVersion 0 is
        /// sent with the user name.
        /// </summary>
        private async void GetFeedbackDriversV3()
        {
            var request = new GetFeedbackMenuV3Request
            {
                UserName = SessionStore.User.Name,
                CurrentVersion = 0
            };
            
            await new GetFeedbackMenuV3Controller()
                .OnSubscribe(request)
                .IsError(response => response?.Data?.Feedbacks == null)
                .OnComplete(response =>
                {
                    // Each feedback group is stored in RatingDict under its rating value.
                    // ShowItemTapped then refreshes the reason list and the prompt for the current
                    // rating.
                    response.Feedbacks.ForEach(e => RatingDict.Put(e.Rating, new RatingStarViewModel().Update(e)));
                    ShowItemTapped();
                });
        }
        
        protected override void ShowEditNotePage()
        {
            var param = new EditNotePageParams
            {
                Title = Strings.RatingContentNote,
                Text = RateInfo,
                TextHolder = Strings.DialogRateContentNote,
                Accept = text =>
                {
                    // A null result from the editor is stored as an empty note, so later checks
                    // and the request never see null.
                    RateInfo = text ?? string.Empty;
                    PageMap.Back();
                },
                Cancel = PageMap.Back
            };
            PageMap.ShowEditNotePage(param);
        }

        /// <summary>
        /// A rating below 1 is rejected. For 1 to 4 stars with a non-empty reason list, the user
        /// must pick a listed reason, or turn on "other" and write a non-blank note. Example: 3
        /// stars, no reason, "other" on, note of spaces gives a toast and false. Five stars, or an
        /// empty reason list, passes.
        /// </summary>
        protected bool IsValidate()
        {
            if (Rating < 1)
            {
                Toast.Show(Strings.DialogRateContentNull);
                return false;
            }

            if (Rating < 5)
            {
                if (!DataSet.Empty())
                {
                    if (!DataSet.Any(e => e.IsActive) && IsOrtherActive)
                    {
                        if (string.IsNullOrEmpty(RateInfo) || string.IsNullOrWhiteSpace(RateInfo))
                        {
                            Toast.Show(Strings.PleaseSpecifyReason,ToastDuration.Short);
                            return false;
                        }
                    }
                }
                if (!DataSet.Empty())
                {
                    if (!DataSet.Any(e => e.IsActive) && !IsOrtherActive)
                    {
                        Toast.Show(Strings.PleaseSpecifyReason,ToastDuration.Short);
                        return false;
                    }
                }
                
            }

            return true;
        }

        protected override async void SendRating()
        {
            // Without a network, nothing is validated or sent.
            if (!await NetworkDialog.Enable())
            {
                return;
            }

            if (!IsValidate()) return;

            // Wait time is seconds from the caught time to now, for example 100 when the driver
            // was caught 100 seconds ago. It stays 0 when the caught time is not positive or
            // reading it throws.
            var waitTimeSecond = 0;
            try
            {
                if (BookedParam.CaughtTime.CurrentSeconds() > 0)
                {
                    waitTimeSecond = (int)(DateTime.Now.CurrentSeconds() - BookedParam.CaughtTime.CurrentSeconds());
                }
            }
            catch {
                waitTimeSecond = 0;
            }
            
            // Rating is cast to byte for RateNumber, and only active reasons contribute their
            // FeedbackTypeId. TipMoney is left unset here; the tip strategy fills it in.
            var request = new DriverFeedbackV4Request
            {
                Phone = SessionStore.User.Phone,
                Password = SessionStore.User.Password,
                BookCode = BookedParam.BookCode,
                StrDriverCode = BookedParam.DriverInfo?.DriverCode,
                CompanyId = BookedParam.Company?.CompanyKey ?? 0,
                RateNumber = (byte)Rating,
                Notes = RateInfo,
                BookingTime = waitTimeSecond,
                FeedbackTypeIdList = DataSet?.Where(e => e.IsActive).Select(e => e.FeedbackTypeId).ToList(),
            };

            // The strategy decides whether to send now or to go through tip payment first.
            _ratingNoTipProcess.SendRating(request);
        }

        protected override void ShowItemTapped()
        {
            base.ShowItemTapped();
            // Ratings up to 4 get a prompt asking what went wrong; 5 stars get the default prompt.
            if (Rating <= 4)
            {
                RatingPromptText = Strings.AskRatingLabelNot5Stars;
            }
            else
            {
                RatingPromptText = Strings.AskRatingLabel;
            }

            // The tip area's visibility is taken from the strategy, so it is recomputed on every
            // star tap.
            IsTipShow = _ratingNoTipProcess.IsTipShow;
        }

        public void OrtherFeedBackTapExcute()
        {
            IsOrtherActive = !IsOrtherActive;
        }

        #region RatingNoTipProcess

        /// <summary>
        /// Base strategy for bookings without tips: it hides the tip area and sends the feedback at
        /// once.
        /// </summary>
        private class RatingNoTipProcess
        {
            protected readonly RatingMainGridG7ViewModel ViewModel;

            public RatingNoTipProcess(RatingMainGridG7ViewModel viewmodel)
            {
                ViewModel = viewmodel;
            }

            public virtual bool IsTipShow => false;

            public virtual void SendRating(DriverFeedbackV4Request request)
            {
                SendFeedbackV4(request);
            }

            /// <summary>
            /// This shows a waiting message while sending. Errors go to the view model's OnError,
            /// and success calls DoneBooking. As async void, callers cannot await it.
            /// </summary>
            protected async void SendFeedbackV4(DriverFeedbackV4Request request)
            {
                await new DriverFeedbackV4Controller()
                    .IsWaiting()
                    .SetWaitingMessage(Strings.DialogRateWattingTitle)
                    .OnSubscribe(request)
                    .OnError(ViewModel.OnError)
                    .OnComplete(response => { ViewModel.DoneBooking(); });
            }
        }

        #endregion

        #region RatingTipProcess

        private class RatingTipProcess : RatingNoTipProcess
        {
            public RatingTipProcess(RatingMainGridG7ViewModel viewmodel) : base(viewmodel)
            {
            }

            /// <summary>
            /// The tip area shows for 4 or 5 stars; before any star is chosen, it stays hidden.
            /// </summary>
            public override bool IsTipShow
            {
                get
                {
                    if (ViewModel.RatingStarViewModel == null)
                    {
                        return false;
                    }

                    return ViewModel.RatingStarViewModel.StarsNumber > 3;
                }
            }

            public override void SendRating(DriverFeedbackV4Request request)
            {
                // With no tip entered, the feedback is sent directly and TipMoney stays unset.
                if (ViewModel.TipMoneyEntry.Model <= 0)
                {
                    SendFeedbackV4(request);
                    return;
                }

                // With the newer API, the balance check also receives the tip amount; the older
                // path only loads the member card. Both use the same error handler.
                if (VersionApiExtension.IsEnable(VersionApi.V2024111900))
                {
                    MemberCardUtils.GetBalanceCard(response =>
                        {
                            GetBalanceCardInfoSucceed(request, response);
                        },
                        true,
                        (code, response) => { GetCardInfoError(request, response); },
                        ViewModel.TipMoneyEntry.Model);
                }
                else
                {
                    MemberCardUtils.GetMemberCard(response =>
                        {
                            GetCardInfoSucceed(request, response);
                        },
                        true,
                        (code, response) => { GetCardInfoError(request, response); });
                }
            }


            private void GetCardInfoSucceed(DriverFeedbackV4Request request,
                CustGetCardDetailV7Response response)
            {
                // On a non-success status, the server message is shown inline and nothing is sent,
                // so the user can change the tip and try again.
                if (response.Status != CardPaymentStatus.SUCCESS)
                {
                    ViewModel.ErrorMessage.Text = response.Message;
                    ViewModel.ErrorMessage.IsVisible = true;
                    return;
                }

                var card = response.AssociateCard;
                ViewModel.ErrorMessage.IsVisible = false;
                // The payment page gets the card details, the tip total, the caught time and the
                // booking code. Its callback sends the feedback with the tip.
                PageMap.Next(new TipPaymentPage(new TipPaymentPageParam
                {
                    CardPaymentModel = new CardPaymentModelV2()
                    {
                        Mobile = card.Mobile,
                        Serial = card.Serial,
                        ExpireDate = card.ExpireDate,
                        IsCardTypeShow = card.IsCardTypeShow,
                        LimitMoney = card.LimitMoney,
                        PartnerName = card.PartnerName,
                        PaidMethod = card.PaidMethod,
                    },
                    Callback = () =>
                    {
                        // The tip is read when the payment page calls back, not when the page is
                        // opened.
                        request.TipMoney = ViewModel.TipMoneyEntry.Model;
                        SendFeedbackV4(request);
                    },
                    TotalMoney = ViewModel.TipMoneyEntry.Model,
                    CaughtTime = ViewModel.BookedParam.CaughtTime.CurrentSeconds(),
                    BookId = request.BookCode
                }));
            }

            /// <summary>
            /// Same flow as GetCardInfoSucceed, but for the balance check response; the server
            /// message is also logged for debugging.
            /// </summary>
            private async void GetBalanceCardInfoSucceed(DriverFeedbackV4Request request,
                ValidateBalanceCardResponse response)
            {
                Logger.Debug($"New Api Message: {response.Message}");
                if (response.Status != CardPaymentStatus.SUCCESS)
                {
                    ViewModel.ErrorMessage.Text = response.Message;
                    ViewModel.ErrorMessage.IsVisible = true;
                    return;
                }
                var card = response.AssociateCard;
                ViewModel.ErrorMessage.IsVisible = false;
                PageMap.Next(new TipPaymentPage(new TipPaymentPageParam
                {
                    CardPaymentModel = new CardPaymentModelV2()
                    {
                        Mobile = card.Mobile,
                        Serial = card.Serial,
                        ExpireDate = card.ExpireDate,
                        IsCardTypeShow = card.IsCardTypeShow,
                        LimitMoney = card.LimitMoney,
                        PartnerName = card.PartnerName,
                        PaidMethod = card.PaidMethod,
                    },
                    Callback = () =>
                    {
                        request.TipMoney = ViewModel.TipMoneyEntry.Model;
                        SendFeedbackV4(request);
                    },
                    TotalMoney = ViewModel.TipMoneyEntry.Model,
                    CaughtTime = ViewModel.BookedParam.CaughtTime.CurrentSeconds(),
                    BookId = request.BookCode
                }));
            }


            /// <summary>
            /// On a card lookup failure, a dialog offers a call, and the feedback is not sent on
            /// this path.
            /// </summary>
            private static void GetCardInfoError(DriverFeedbackV4Request request, HttpResponseNoData response)
            {
                PairDialog.Get()
                    .SetMessage(response.GetErrorMessage(Strings.CustGetCardDetailFail))
                    .SetAcceptLabel(Strings.BtnCall)
                    .SetAcceptAction(_ => { PageMap.ShowCallPopup(null); })
                    .ShowAsync();
            }
        }

        #endregion
    }
}
