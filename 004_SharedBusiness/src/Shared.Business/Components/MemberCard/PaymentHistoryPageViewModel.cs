/*
 * Loads a member card's paged transaction history and balance text for a list view. UpdateParam
 * stores the card and sets the first balance strings, and OnCreateView then fetches page 1.
 * Refresh resets to page 1, refetches and re-queries the balance, while load-more advances the
 * page. GetCardHistoryListV2 uses the 2024 endpoint when its version flag is on and falls back to
 * the older one otherwise. GetDataSet either replaces the list or appends to it, and each record
 * is wrapped in HistoryPaymentCardViewModel, which formats money, time, vehicle and status for
 * display.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Shared.Business.Storage;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.Card;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Syncfusion.DataSource.Extensions;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Color = Xamarin.Forms.Color;

namespace Shared.Business.Components.MemberCard
{
    public class PaymentHistoryPageViewModel : WaitListViewViewModel<HistoryPaymentCardViewModel>
    {
        /// <summary>
        /// Set by UpdateParam. Requests read only its Serial, through a null-conditional, so
        /// fetching before UpdateParam sends a null serial.
        /// </summary>
        private MemberCardV4Model _cardDetail;


        /// <summary>
        /// Holds only the paging state shared by refresh and load-more. Each fetch copies
        /// PageNumber and PageSize from here into a fresh request.
        /// </summary>
        GetCardHistoryRequest Request { get; set; }
        private string _currentMoney;

        // Account balance
        public string CurrentMoney
        {
            get => _currentMoney;
            set => SetProperty(ref _currentMoney, value);
        }

        private string _promotionalMoney;

        // Promotional money
        public string PromotionalMoney
        {
            get => _promotionalMoney;
            set => SetProperty(ref _promotionalMoney, value);
        }

        public SfListView SfListView { get; set; }

        public PaymentHistoryPageViewModel()
        {
            Request = new GetCardHistoryRequest();
        }

        public void UpdateParam(SfListView sfListView, MemberCardV4Model cardDetail)
        {
            _cardDetail = cardDetail;
            SfListView = sfListView;

            CurrentMoney = Strings.MainAccount2 + Utils.FormatVndMoney(cardDetail.CurrentMoney);
            // A zero or negative bonus leaves PromotionalMoney as it was, whereas
            // UpdateCurrentMoney sets it to empty in that case.
            if (cardDetail.BonusMoney > 0)
            {
                PromotionalMoney = Strings.PromotionAccount2 + Utils.FormatVndMoney(cardDetail.BonusMoney);
            }
        }

        public override async void OnCreateView()
        {
            // The first page is requested after a 300 ms pause.
            await Task.Delay(300);
            await GetCardHistoryListV2();
        }

        protected override async Task RefreshRequest()
        {
            Request.PageNumber = 1;
            // Nulling the list means the page-1 result in GetDataSet builds a fresh collection.
            DataSet = null;
            await GetCardHistoryListV2();
            // The balance is re-queried only after the history fetch has been awaited. It reports
            // through a callback and is not awaited itself.
            UpdateCurrentMoney();
        }

        protected override async Task LoadMoreItemsRequest(object obj)
        {
            // The page number is advanced before the fetch because the fetch reads it from
            // Request.
            Request.PageNumber++;
            await GetCardHistoryListV2();
        }

        /// <summary>
        /// Cập nhật số dư thẻ thành viên
        /// </summary>
        private void UpdateCurrentMoney()
        {
            // Failures are ignored. Only a successful response that carries a card updates the two
            // balance strings.
            MemberCardUtils.GetMemberCardNoValidate((response) =>
            {
                if (response.Status != CardPaymentStatus.Success) return;

                var card = response.AssociateCard;
                if (card == null) return;

                CurrentMoney = Strings.MainAccount2 + Utils.FormatVndMoney(card.CurrentMoney);
                // Unlike UpdateParam, this clears the promotional text when the bonus is not
                // positive.
                PromotionalMoney =
                    (card.BonusMoney > 0 ? Strings.PromotionAccount2 + Utils.FormatVndMoney(card.BonusMoney) : string.Empty);
            }, (code, response) => { }, false);
        }

        /// <summary>
        /// Lấy lịch sử thẻ thành viên
        /// </summary>
        private async Task GetCardHistoryList()
        {
            // Credentials come from the session, and CompanyId is the first company's key, or 0
            // when there are no companies.
            var request = new GetCardHistoryRequest
            {
                UserName = SessionStore.User.Name,
                Password = SessionStore.User.Password,
                Mobile = SessionStore.User.Phone,
                CompanyId = SessionStore.Current.Companies?.FirstOrDefault()?.CompanyKey ?? 0,
                PageNumber = Request.PageNumber,
                PageSize = Request.PageSize,
                Serial = _cardDetail?.Serial
            };
            // A null Models counts as no result on any page. An empty list counts only on page 1,
            // so an empty later page reaches OnComplete, where GetDataSet sets AvailableItem
            // false.
            await new GetCardHistoryController().OnSubscribe(request)
                .OnError((i, response) =>
                {
                    // Errors are surfaced only for the first page, so a failed load-more keeps the
                    // rows already shown.
                    if (request.PageNumber == 1)
                    {
                        SetError(response?.Message);
                    }
                }).IsNoResult((response) => response.Data?.Models == null ||
                                            (request.PageNumber == 1 && response.Data.Models.Count == 0))
                .OnNoResult((response) =>
                {
                    if (request.PageNumber == 1)
                    {
                        SetNoResult(response.Message);
                    }
                })

                .OnFinish(LoadMoreAndRefreshComplete).OnComplete(response =>
                {
                    // With page 1 GetDataSet replaces the list, and with any other page it
                    // appends.
                    GetDataSet(Request.PageNumber, response.Models);
                });
        }


        //Version 2024 
        /// <summary>
        /// Lấy lịch sử thẻ thành viên
        /// </summary>
        private async Task GetCardHistoryListV2()
        {
            // When the 2024 API version is not enabled, the legacy endpoint serves every request.
            if (VersionConfig.VersionApiExtension.IsEnable(VersionConfig.VersionApi.V2024062702) == false)
            {
                await GetCardHistoryList();
                return;
            }

            var request = new GetCardHistoryV2Request
            {
                UserName = SessionStore.User.Name,
                Password = SessionStore.User.Password,
                Mobile = SessionStore.User.Phone,
                CompanyId = SessionStore.Current.Companies?.FirstOrDefault()?.CompanyKey ?? 0,
                PageNumber = Request.PageNumber,
                PageSize = Request.PageSize,
                Serial = _cardDetail?.Serial
            };

            // When the V2 call fails for lack of connectivity, the legacy endpoint is retried, and
            // it reports its own errors. Any other failure shows an error only on page 1.
            async void OnError(ErrorCode i, HttpResponse<GetCardHistoryV2Response> response)
            {
                if (i == ErrorCode.NoInternet)
                    await GetCardHistoryList();
                else if (request.PageNumber == 1)
                {
                    SetError(response?.Message);
                }
            }

            // This uses the same no-result rule as the legacy call: null Models on any page, or an
            // empty page 1.
            await new GetCardHistoryV2Controller().OnSubscribe(request)
                .OnError(OnError)
                .IsNoResult((response) => response.Data?.Models == null ||
                                            (request.PageNumber == 1 && response.Data.Models.Count == 0))
                .OnNoResult((response) =>
                {
                    if (request.PageNumber == 1)
                    {
                        SetNoResult(response?.Message);
                    }
                })
                .OnFinish(LoadMoreAndRefreshComplete).OnComplete(response =>
                {
                    GetDataSet(Request.PageNumber, response?.Models);
                });
        }

        private void GetDataSet(int pageNumber, List<HistoryPaymentCardV4> response)
        {
            // Receiving data always switches the wait view to the data state, even for an empty
            // later page.
            WaitState = WaitViewState.Data;
            // More pages are assumed only when this page came back full. For example, with
            // PageSize 20, a reply of 20 rows allows another load, while 13 rows stops it.
            AvailableItem = response.Count >= Request.PageSize;
            if (pageNumber == 1)
            {
                // The old collection is emptied before a new one replaces it.
                DataSet?.Clear();
                DataSet = response.Select(model => new HistoryPaymentCardViewModel(model)).ToObservableCollection();
            }
            else
            {
                // A load-more can arrive while DataSet is null, for example after a failed first
                // page, so a collection is created before appending.
                DataSet ??= new ObservableCollection<HistoryPaymentCardViewModel>();
                foreach (var model in response)
                {
                    DataSet?.Add(new HistoryPaymentCardViewModel(model));
                }
            }
        }
    }

    public partial class HistoryPaymentCardViewModel : ViewViewModel<HistoryPaymentCardV4>
    {
        public string DriverName { get; set; }
        public string VehiclePlateAndCode { get; set; }

        public string TotalMoney { get; set; }

        public string MoneyTransaction { get; set; }

        public string PaymentTime { get; set; }
        public string PaymentTimeGroup { get; set; }
        public string Note { get; set; }


        public TransactionTypeApp Status { get; set; }


        private string _strStatus;

        public string StrStatus
        {
            get => _strStatus;
            set => SetProperty(ref _strStatus, value);
        }

        public string IconStatus { get; set; }


        public string PromotionMoney { get; set; }

        public string PromotionAccountBalance { get; set; }
        private bool _isPromotionVisible;

        public bool IsPromotionVisible
        {
            get => _isPromotionVisible;
            set => SetProperty(ref _isPromotionVisible, value);
        }

        /// <summary>
        /// All display strings are computed once here. Most of them are plain properties with no
        /// change notification, so later edits to Model are not reflected.
        /// </summary>
        public HistoryPaymentCardViewModel(HistoryPaymentCardV4 model) : base(null, 500)
        {
            Model = model;
            // The main-account label is followed by the record's NewMoney formatted as VND.
            TotalMoney = $"{Strings.MainAccount2} {Utils.FormatVndMoney(model.NewMoney)}";
            MoneyTransaction = Utils.FormatVndMoney(model.Money);
            PromotionAccountBalance =
                string.Format(Strings.PromotionalAccountBalance, Utils.FormatVndMoney(model.PromotionAccount));
            PromotionMoney = Utils.FormatVndMoney(model.Discount);
            PaymentTime = Utils.ConvertLongToDayHour(model.CreatedDate);
            // This is a date-only string, unlike PaymentTime, which also carries the hour.
            PaymentTimeGroup = Utils.ConvertLongToDay(model.CreatedDate, "dd/MM/yyyy");
            Note = model.Note;
            DriverName = model.DriverName;
            VehiclePlateAndCode = model.VehiclePlate;
            if (!string.IsNullOrEmpty(model.PrivateCode))
            {
                // The plate and the private code are joined with a dash. For example, plate
                // "51A-123" with code "X1" gives "51A-123 - X1", and a plate with no code stays as
                // it is.
                VehiclePlateAndCode += @" - " + model.PrivateCode;
            }

            Status = model.Status;
            // A server-supplied StatusDisplay takes priority. A BackgroundColor that Color.FromHex
            // cannot parse falls back to Colors.Primary.
            if (model.StatusDisplay != null)
            {
                StrStatus = model.StatusDisplay.Text;
                try
                {
                    ColorStatus = Color.FromHex(model.StatusDisplay.BackgroundColor);
                }
                catch
                {
                    ColorStatus = Colors.Primary;
                }

                IconStatus = model.StatusDisplay.Icon;
            }
            else
            {
                // Without StatusDisplay, the label comes from DictionaryStatus. PAYMENT gets the
                // Second color and its own icon glyph, and every other type gets Primary and the
                // other glyph.
                StrStatus = DictionaryStatus.TryGet(model.Status);
                ColorStatus = model.Status == TransactionTypeApp.PAYMENT ? Colors.Second : Colors.Primary;
                IconStatus = model.Status == TransactionTypeApp.PAYMENT ? "\uF056" : "\uF055";
            }

            // The promotion section is hidden only when both the promotion balance and the
            // discount are zero.
            if (model.PromotionAccount == 0 && model.Discount == 0)
            {
                IsPromotionVisible = false;
            }
            else
            {
                IsPromotionVisible = true;
            }
        }

        /// <summary>
        /// Maps each listed transaction type to its localized label for the fallback status text.
        /// Types not listed here have no entry.
        /// </summary>
        private static readonly Dictionary<TransactionTypeApp, string> DictionaryStatus =
            new Dictionary<TransactionTypeApp, string>()
            {
                { TransactionTypeApp.PAYMENT, Strings.PaymentHistoryPayment },
                { TransactionTypeApp.ADD_TO_WALLET, Strings.PaymentHistoryRechargeWallet },
                { TransactionTypeApp.EXCHANGE_POINT, Strings.PaymentHistoryExchangePoint },
                { TransactionTypeApp.GIFT_MONEY, Strings.GiftMoney },
                { TransactionTypeApp.RECEIVE_GIFT_MONEY, Strings.ReceiveGiftMoney },
                { TransactionTypeApp.CANCLE, Strings.Canceled },
                { TransactionTypeApp.TOP_UP_DISCOUNT, Strings.TopUpPromotion }
            };
    }
}
