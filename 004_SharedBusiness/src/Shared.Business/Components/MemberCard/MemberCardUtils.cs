/*
 * Fetches the signed-in user's member card detail or card balance through versioned API
 * controllers and turns non-success statuses into dialogs that lead to card registration, card
 * association or a call popup. The public entry points pass caller callbacks to private fetchers,
 * which build requests from Storage.SessionStore.User and run the controller chain. Every
 * card-detail path converts its response to the V7 model before anyone sees it. The card-detail
 * path also keeps the shared ConfigParam member-card config in step with each response. The top-up
 * entry picks a VNPay QR page, an MBBank recharge link or the wallet recharge page.
 */
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Components.MemberCard.AssociateCard;
using Shared.Business.Config;
using Shared.Business.VersionConfig;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.Card;
using Shared.Connect.ModelConfig;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Strings = Shared.Core.Resources.Strings;

namespace Shared.Business.Components.MemberCard
{
    public static class MemberCardUtils
    {
        /// <summary>
        /// Fetches the card detail and calls complete only when CheckMemberCardWhenNotExist returns
        /// true, which is only for Success; any other status shows a dialog there and complete
        /// never runs. With error left null, transport failures get the default dialog from
        /// ShowError.
        /// </summary>
        public static void GetMemberCard(System.Action<CustGetCardDetailV7Response> complete,
                                         bool isWaiting = true,
                                         System.Action<ErrorCode, HttpResponseNoData> error = null)
        {
            GetCustGetCardDetail(
                response => {
                    if (CheckMemberCardWhenNotExist(response)) {
                        complete?.Invoke(response);
                    }
                },
                error,
                isWaiting);
        }

        /// <summary>
        /// Sends totalMoney as the amount to validate. complete runs whenever CheckBalanceCardMoney
        /// returns true, so it also runs for failure statuses that method does not stop with a
        /// dialog.
        /// </summary>
        public static void GetBalanceCard(System.Action<ValidateBalanceCardResponse> complete,
                                          bool isWaiting = true,
                                          System.Action<ErrorCode, HttpResponseNoData> error = null,
                                          double totalMoney = 0)
        {
            GetCardBalanceProcess(response => {
                if (CheckBalanceCardMoney(response)) {
                    complete?.Invoke(response);
                }
            }, error, isWaiting, totalMoney);
        }

        /// <summary>
        /// Hands every response to complete whatever its Status, with no dialogs. The parameter
        /// order here is error then isWaiting, the reverse of GetMemberCard, so positional callers
        /// must match it.
        /// </summary>
        public static void GetMemberCardNoValidate(System.Action<CustGetCardDetailV7Response> complete,
                                           System.Action<ErrorCode, HttpResponseNoData> error = null,
                                           bool isWaiting = true)
        {
            GetCustGetCardDetail(response => {
                complete?.Invoke(response);
            }, error, isWaiting);
        }

        /// <summary>
        /// Chooses the endpoint by API version flag and wraps complete so the config step runs
        /// before the caller gets the V7-shaped response.
        /// </summary>
        private static async void GetCustGetCardDetail(
                    System.Action<CustGetCardDetailV7Response> complete,
                    System.Action<ErrorCode, HttpResponseNoData> error = null,
                    bool isWaiting = true)
        {
            System.Action<CustGetCardDetailV7Response> handleResponse =
            response => {
                // A response without config is back-filled from the stored config, so later checks
                // can read response.Config. A response with config overwrites the stored entry,
                // which the balance check and any other ConfigParam reader then use.
                if (response.Config == null) {
                    response.Config = ConfigParam.GetMemberCardAndBonusPointConfig();
                }
                else {
                    ConfigParam.Update("MENU_MEMBERCARD_BONUSPOINT", response.Config);
                }
                complete?.Invoke(response);
            };
            // Flags are tested newest first and the first enabled one picks the controller. V4 is
            // used when none is enabled.
            if (VersionApi.V2024110400.IsEnable()) {
                GetCustGetCardDetailV7(handleResponse, error, isWaiting);
            }
            else if (VersionApi.V2024081900.IsEnable()) {
                GetCustGetCardDetailV6(handleResponse, error, isWaiting);
            }
            else if (VersionApi.V2024060400.IsEnable()) {
                GetCustGetCardDetailV5(handleResponse, error, isWaiting);
            }
            else {
                GetCustGetCardDetailV4(handleResponse, error, isWaiting);
            }
        }

        /// <summary>
        /// V4 sends the phone as both UserName and Mobile, plus the stored password, and allows one
        /// retry.
        /// </summary>
        private static async void GetCustGetCardDetailV4(
                    System.Action<CustGetCardDetailV7Response> complete,
                    System.Action<ErrorCode, HttpResponseNoData> error = null,
                    bool isWaiting = true)
        {
            //Using model 4
            CustGetCardDetailV4Request request = new CustGetCardDetailV4Request() {
                UserName = Storage.SessionStore.User.Phone,
                Mobile = Storage.SessionStore.User.Phone,
                Password = Storage.SessionStore.User.Password,
            };
            var actionV4 = new CustGetCardDetailV4Controller();
            await actionV4.IsWaiting(isWaiting)
                          .SetRetry(1)
                          .OnSubscribe(request)
                          .OnError((i, response) => {
                              ShowError(i, response, error);
                          })
                          .OnComplete(response => {
                              // The V4 response is reshaped into the V7 model so the shared
                              // handler and the status checks work on one type.
                              complete?.Invoke(response.ConvertResponse4To7());
                          });
        }

        /// <summary>
        /// Same request fields and retry setting as V4, with the V5 request and controller.
        /// </summary>
        private static async void GetCustGetCardDetailV5(
            System.Action<CustGetCardDetailV7Response> complete,
            System.Action<ErrorCode, HttpResponseNoData> error = null,
             bool isWaiting = true)
        {
            //Using model 4
            CustGetCardDetailV5Request request = new CustGetCardDetailV5Request() {
                UserName = Storage.SessionStore.User.Phone,
                Mobile = Storage.SessionStore.User.Phone,
                Password = Storage.SessionStore.User.Password,
            };
            var actionV5 = new CustGetCardDetailV5Controller();
            await actionV5.IsWaiting(isWaiting)
                          .SetRetry(1)
                          .OnSubscribe(request)
                          .OnError((i, response) => {
                              ShowError(i, response, error);
                          })
                          .OnComplete(response => {
                              // ConvertResponse4To7 is an extension on
                              // CustGetCardDetailV4Response, so the V5 controller's response type
                              // must be implicitly convertible to it for this call to compile.
                              complete?.Invoke(response.ConvertResponse4To7());
                          });
        }

        /// <summary>
        /// The V6 request drops UserName and sends only Mobile and Password. No SetRetry call is
        /// made on this chain.
        /// </summary>
        private static async void GetCustGetCardDetailV6(
            System.Action<CustGetCardDetailV7Response> complete,
            System.Action<ErrorCode, HttpResponseNoData> error = null,
             bool isWaiting = true)
        {
            //Using model 4
            CustGetCardDetailV6Request request = new CustGetCardDetailV6Request() {
                Mobile = Storage.SessionStore.User.Phone,
                Password = Storage.SessionStore.User.Password,
            };
            var actionV6 = new CustGetCardDetailV6Controller();
            await actionV6.IsWaiting(isWaiting)
                          .OnSubscribe(request)
                          .OnError((i, response) => {
                              ShowError(i, response, error);
                          })
                          .OnComplete(response => {
                              complete?.Invoke(response.ConvertResponse4To7());
                          });
        }

        /// <summary>
        /// The V7 endpoint reuses the V6 request type, and its response is already in the final
        /// shape, so no conversion happens.
        /// </summary>
        private static async void GetCustGetCardDetailV7(
            System.Action<CustGetCardDetailV7Response> complete,
            System.Action<ErrorCode, HttpResponse<CustGetCardDetailV7Response>> error = null,
            bool isWaiting = true)
        {
            // Using same model 6 for request
            CustGetCardDetailV6Request request = new CustGetCardDetailV6Request() {
                Mobile = Storage.SessionStore.User.Phone,
                Password = Storage.SessionStore.User.Password,
            };
            var actionV6 = new CustGetCardDetailV7Controller();
            await actionV6.IsWaiting(isWaiting)
                          .OnSubscribe(request)
                          .OnError((i, response) => {
                              ShowError(i, response, error);
                          })
                          .OnComplete(response => {
                              complete?.Invoke(response);
                          });
        }

        /// <summary>
        /// The balance check sends only the phone and the amount, with no password and no version
        /// branching. Its errors go through the same ShowError as card detail.
        /// </summary>
        private static async void GetCardBalanceProcess(
            System.Action<ValidateBalanceCardResponse> complete,
            System.Action<ErrorCode, HttpResponse<ValidateBalanceCardResponse>> error = null,
            bool isWaiting = true,
            double totalMoney = 0)
        {
            ValidateBalanceCardRequest request = new ValidateBalanceCardRequest() {
                Mobile = Storage.SessionStore.User.Phone,
                Money = totalMoney,
            };
            var action = new ValidateBalanceCardController();
            await action.IsWaiting(isWaiting)
                        .OnSubscribe(request)
                        .OnError((i, response) => {
                            ShowError(i, response, error);
                        })
                        .OnComplete(response => {
                            complete?.Invoke(response);
                        });
        }

        /// <summary>
        /// Null input returns null. When CardDetail is null the result carries only Status and
        /// Message, with AssociateCard unset. The V7 response's CardDetails list is never filled
        /// here, so converted responses offer nothing to the association branch in
        /// CheckMemberCardWhenNotExist beyond what the V7 type holds by default.
        /// </summary>
        private static CustGetCardDetailV7Response ConvertResponse4To7(this CustGetCardDetailV4Response response)
        {
            if (response == null) {
                return null;
            }
            var responseV7 = new CustGetCardDetailV7Response {
                Status = response.Status,
                Message = response.Message,
            };
            if (response.CardDetail == null) {
                return responseV7;
            }
            var cardDetails = response.CardDetail.ConvertMemberCard4To7();
            // The V4 card model has no color, so the response-level ServerColorSet is applied
            // after the copy, replacing the null that ConvertMemberCard4To7 sets.
            cardDetails.CardColor = response.ServerColorSet;
            responseV7.AssociateCard = cardDetails;

            return responseV7;
        }

        /// <summary>
        /// Copies each listed field one to one. Any V7 member not named here keeps its default.
        /// </summary>
        private static MemberCardV7Model ConvertMemberCard4To7(this MemberCardV4Model model) =>
            new MemberCardV7Model() {
                Mobile = model.Mobile,
                CompanyId = model.CompanyId,
                Birthday = model.Birthday,
                Email = model.Email,
                Gender = model.Gender,
                Money = model.Money,
                Note = model.Note,
                Serial = model.Serial,
                CardColor = null,
                BonusMoney = model.BonusMoney,
                CardId = model.CardId,
                ContractId = model.ContractId,
                CurrentMoney = model.CurrentMoney,
                ExpireDate = model.ExpireDate,
                IsPin = model.IsPin,
                IsUnlimited = model.IsUnlimited,
                LimitMoney = model.LimitMoney,
                PaidMethod = model.PaidMethod,
                PartnerId = model.PartnerId,
                PartnerName = model.PartnerName,
                PaymentPin = model.PaymentPin,
                SummaryInfo = model.SummaryInfo,
                TimeUsed = model.TimeUsed,
                CardOwnerName = model.CardOwnerName,
                IsGiftMoney = model.IsGiftMoney,
                MemberRankEnum = model.MemberRankEnum,
                QRCode = model.QRCode,
                IsCardTypeShow = model.IsCardTypeShow
            };

        /// <summary>
        /// Generic over the response type so the card-detail and balance fetchers can share it.
        /// With no error callback the user gets a dialog whose message comes from GetErrorMessage
        /// with CustGetCardDetailFail, and whose accept button opens the call popup. With a
        /// callback the dialog is skipped and only the callback runs.
        /// </summary>
        private static void ShowError<T>(ErrorCode errorCode,
                                        HttpResponse<T> response,
                                        System.Action<ErrorCode, HttpResponse<T>> error = null)
        {
            if (error == null) {
                PairDialog.Get()
                    .SetMessage(response.GetErrorMessage(Strings.CustGetCardDetailFail))
                    .SetAcceptLabel(Strings.BtnCall)
                    .SetAcceptAction(_ => PageMap.ShowCallPopup())
                    .ShowAsync();
                return;
            }
            error(errorCode, response);
            return;
        }

        /// <summary>
        /// Returns true only for Success and then calls accept(true) at once. For any other status
        /// it shows a dialog and returns false before the user answers. accept(false) fires later,
        /// and only on cancel. The register and link buttons navigate away without calling accept.
        /// </summary>
        public static bool CheckMemberCardWhenNotExist(CustGetCardDetailV7Response response, System.Action<bool> accept = null)
        {
            switch (response.Status) {
                case CardPaymentStatus.Success:
                    accept?.Invoke(true);
                    return true;

                default:
                    // The generic dialog at the end chains response.Message, this lookup and
                    // CustGetCardDetailFail with ??, taking the first non-null. The register and
                    // link dialogs chain only the first two.
                    string message = MapCardPaymentStatus.TryGet(response.Status);
                    if (response.Status == CardPaymentStatus.CardNotExist) {
                        Core.Log.Logger.Debug("Thẻ không tồn tại");
                        // A flag in response.Config wins over the stored config, which is read
                        // only when response.Config is null. For example, if response.Config.IsAdd
                        // is false, no register offer appears even when the stored IsAdd is true,
                        // and control drops to the generic dialog.
                        if (response.Config?.IsAdd ?? ConfigParam.GetMemberCardAndBonusPointConfig().IsAdd) {
                            PairDialog.Get()
                                .SetMessage(response.Message ?? message)
                                .SetAcceptLabel(Strings.AcceptRegisterMemberCard)
                                .SetAcceptAction(_ => {
                                    ShowCreateMemberCardPage(null);
                                }).SetCancelAction(_ => {
                                    accept?.Invoke(false);
                                })
                                .ShowAsync();
                            return false;
                        }
                    }
                    else if (response.Status == CardPaymentStatus.CardNotAssociateWithApp && !response.CardDetails.Empty()) {
                        if (response.Config?.IsAssociate ?? ConfigParam.GetMemberCardAndBonusPointConfig().IsAssociate) {
                            PairDialog.Get()
                                .SetMessage(response.Message ?? message)
                                .SetAcceptLabel(Strings.LinkMemberCard)
                                .SetAcceptAction(_ => {
                                    ShowAssociateMemberCardPage(response);
                                }).SetCancelAction(_ => {
                                    accept?.Invoke(false);
                                })
                                .ShowAsync();
                            return false;
                        }
                    }
                    // Reached by every failure not handled above, including CardNotExist with
                    // adding turned off and an unlinked card with no details or with linking off.
                    PairDialog.Get()
                            .SetMessage(response.Message ?? message ?? Strings.CustGetCardDetailFail)
                            .SetAcceptLabel(Strings.BtnCall)
                            .SetAcceptAction(_ => PageMap.ShowCallPopup())
                            .SetCancelAction(_ => {
                                accept?.Invoke(false);
                            })
                            .ShowAsync();
                    return false;
            }
        }

        /// <summary>
        /// Unlike the card-detail check, this one reads only the stored config, not a per-response
        /// one. For an unlinked card it shows an information dialog instead of a link offer.
        /// </summary>
        public static bool CheckBalanceCardMoney(ValidateBalanceCardResponse response, System.Action<bool> accept = null)
        {
            switch (response.Status) {
                case CardPaymentStatus.Success:
                    accept?.Invoke(true);
                    return true;

                default:
                    string message = MapCardPaymentStatus.TryGet(response.Status);
                    if (response.Status == CardPaymentStatus.CardNotExist) {
                        Core.Log.Logger.Debug("Thẻ không tồn tại");
                        if (ConfigParam.GetMemberCardAndBonusPointConfig().IsAdd) {
                            PairDialog.Get()
                                .SetMessage(response.Message ?? message)
                                .SetAcceptLabel(Strings.AcceptRegisterMemberCard)
                                .SetAcceptAction(_ => {
                                    ShowCreateMemberCardPage(null);
                                }).SetCancelAction(_ => {
                                    accept?.Invoke(false);
                                })
                                .ShowAsync();
                            return false;
                        }
                    }
                    else if (response.Status == CardPaymentStatus.CardNotAssociateWithApp && response.AssociateCard != null) {
                        if (ConfigParam.GetMemberCardAndBonusPointConfig().IsAssociate) {
                            UnitDialog.Get()
                                .SetMessage(response.Message ?? message)
                                .SetAcceptLabel(Strings.BtnConfirm)
                                .ShowAsync();
                            return false;
                        }
                    }
                    // Any other failure status, and CardNotExist with adding off, returns true
                    // with no dialog, so GetBalanceCard still calls complete.
                    return true;
            }
        }

        /// <summary>
        /// With more than one card the user picks from a list. Otherwise the single card opens
        /// directly; the caller at the link offer only gets here when CardDetails is not empty.
        /// </summary>
        private static void ShowAssociateMemberCardPage(CustGetCardDetailV7Response response)
        {
            if (response.CardDetails.Count > 1) {
                PageMap.Next(new ListAssociateCardPage(new ListAssociateCardParam {
                    CardDetails = response.CardDetails
                }));
            }
            else {
                PageMap.Next(new AssociateMemberCardPage(new AssociateMemberCardParam {
                    AssociatingCard = response.CardDetails.FirstOrDefault(),
                }));
            }
        }

        private static void ShowCreateMemberCardPage(CreateMemberCardParam param)
        {
            // A null param is swapped for a new default param, so the create page always gets an
            // object.
            PageMap.Next(new CreateMemberCardPage(param ?? new CreateMemberCardParam()));
        }

        /// <summary>
        /// An expression-bodied property, so each read builds a new dictionary and changes made to
        /// it are not kept. ErrorNotUpdate and CardNotExist show the same text.
        /// </summary>
        public static IDictionary<CardPaymentStatus, string> MapCardPaymentStatus => new Dictionary<CardPaymentStatus, string>() {
            { CardPaymentStatus.ErrorNotUpdate      , Strings.MemberCardNotExist },
            { CardPaymentStatus.CardNotExist        , Strings.MemberCardNotExist },
            { CardPaymentStatus.CardLock            , Strings.MemberCardLock },
            { CardPaymentStatus.CardInvalidDate     , Strings.MemberCardTimeNotValid },
            { CardPaymentStatus.CardNotAssociateWithApp, Strings.CardNotAssociateWithAppNotify }
        };

        /// <summary>
        /// VNPay goes through the top-up info API only when its version flag is on. VNPay with the
        /// flag off falls through to the wallet recharge page, and so does any type other than
        /// MBBank.
        /// </summary>
        public static async void ShowTopUpCardPage(MemberCardV7Model model, MemberCardAndBonusPointConfig config)
        {
            if (config.TopUpCardType == Connect.ModelConfig.TopUpCardType.VNPay &&
                VersionApi.V2024122001.IsEnable()) {
                CustGetTopUpCardInfoRequest request = new CustGetTopUpCardInfoRequest() {
                    CardId = model.CardId,
                    Mobile = Storage.SessionStore.User.Phone,
                    Password = Storage.SessionStore.User.Password,
                };
                var action = new CustGetTopUpCardInfoController();
                await action.IsWaiting()
                            .OnSubscribe(request)
                            .OnError((ErrorCode code, HttpResponse<CustGetTopUpCardInfoResponse> response) => {
                                UnitDialog.Current.ShowAsync(response.GetErrorMessage());
                            })
                            .OnResponseData((CustGetTopUpCardInfoResponse response) => {
                                // A non-success status shows the server message and stays on the
                                // current page. Success opens the QR page, with VaId shown as the
                                // account number.
                                if (response.Status != CardPaymentStatus.Success) {
                                    UnitDialog.Current.ShowAsync(response.Message);
                                    return;
                                }
                                PageMap.Next(new MbQrCodePage(new MbQrCodeProperty() {
                                    Name = response.Name,
                                    QrCodeValue = response.QrCodeValue,
                                    AccountNumber = response.VaId,
                                    BankName = response.BankName,
                                }));
                            });
                // Stops here so the VNPay path never also opens a wallet page.
                return;
            }
            if (config.TopUpCardType == Connect.ModelConfig.TopUpCardType.MBBank) {
                PageMap.ShowWalletRechargeLink();
            }
            else {
                PageMap.Next(new WalletRechargePage());
            }
        }
    }
}
