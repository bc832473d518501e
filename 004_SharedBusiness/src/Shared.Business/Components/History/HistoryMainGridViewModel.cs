/*
 * Loads the signed-in user's booking history into a wait-list grid and opens a detail or
 * driver-info page when an entry is tapped. At construction it picks one of three nested
 * strategies from the configured HTTP method name and an API version flag. Every load, refresh,
 * retry and tap is then passed to that strategy. The strategies keep a back-reference to the view
 * model and write its WaitState, DataSet and Param directly. They report empty, failed and
 * finished requests through its SetNoResult, SetError and RefreshComplete. UpdateParam replaces
 * the filter parameters and reloads at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Shared.Business.Storage;
using Shared.Business.Utilities;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Http.ApiHistory;
using Shared.Core.MVVM;
using Shared.Core.Widget;
using Syncfusion.DataSource.Extensions;
using Shared.Business.Config;
using Shared.Business.VersionConfig;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.ApiHistory;
using Shared.Connect.Http.Core;
using Shared.Core.Interface;
using Shared.Core.Log;
using Shared.Business.Models;
using Shared.Business.Storage.Constant;
using Shared.Core.Extender;
using Shared.Core.Resources;

namespace Shared.Business.Components.History
{
    /// <summary>
    /// Grid view model that reacts to tab appear, reload and update events and accepts
    /// HistoryPageParam updates, all of which end in a history reload.
    /// </summary>
    public class
        HistoryMainGridViewModel : WaitListViewViewModel<HistoryItem>, ITabItem, ITabReload, ITabUpdate, ITabAppear,
                                   IUpdateParam<HistoryPageParam>
    {
        #region Khoi tao

        /// <summary>
        /// Strategy that does the actual request and tap navigation. It is chosen once in the
        /// constructor and, being readonly, stays the same for this instance's lifetime.
        /// </summary>
        protected readonly IOnlineHistoryProcess OnlineHistoryProcess;

        public HistoryMainGridViewModel()
        {
            // Selection example: the config value "OnlineHistoryV3" with V2024072000 enabled gives
            // V4, and with it disabled gives V3. Any other value, including null, gives V2.
            if (ConfigParam.GetHttpMethodConfig().OnlineHistory == "OnlineHistoryV3")
            {
                if (VersionApiExtension.IsEnable(VersionApi.V2024072000))
                {
                    OnlineHistoryProcess = new OnlineHistoryV4(this);
                }
                else
                {
                    OnlineHistoryProcess = new OnlineHistoryV3(this);
                }
            }
            else
            {
                OnlineHistoryProcess = new OnlineHistoryV2(this);
            }
        }

        #endregion

        public void UpdateParam(HistoryPageParam t)
        {
            // A null argument falls back to a default HistoryPageParam, so the strategies that
            // read Param's dates and filter get a value.
            Param = t ?? new HistoryPageParam();
            Update();
        }

        public HistoryPageParam Param { get; set; }

        /// <summary>
        /// Shows the waiting state before requesting. Being async void, callers cannot await the
        /// reload and it returns at the first await.
        /// </summary>
        public async void Update()
        {
            WaitState = WaitViewState.Waiting;
            await GetListBookHistories();
        }

        protected override async Task RefreshRequest()
        {
            await GetListBookHistories();
        }

        public override void ItemTappedExecute(HistoryItem t)
        {
            // Taps are ignored while a pull-to-refresh is running.
            if (IsRefreshing) return;
            OnlineHistoryProcess.ItemTappedExecute(t, Param);
        }

        protected override async void RetryErrorExecute()
        {
            WaitState = WaitViewState.Waiting;
            await GetListBookHistories();
        }

        protected virtual async Task GetListBookHistories()
        {
            // Without a network connection the no-network state is shown and the strategy is never
            // called, so no request is sent.
            if (!IsNetConnected())
            {
                SetNotNetwork();
                return;
            }

            await OnlineHistoryProcess.GetListBookHistories();
        }

        public virtual void OnTabAppearView()
        {
        }

        public void OnTabDisappearView()
        {
            // Clears the refresh flag when the tab is hidden so a spinner is not left running for
            // the next appearance.
            IsRefreshing = false;
        }

        public void OnTabReload()
        {
            // Reload, update and resume all go through the base refresh command, which ends in
            // RefreshRequest and then GetListBookHistories.
            RefreshExecuteMethod();
        }

        public void OnTabUpdate()
        {
            RefreshExecuteMethod();
        }

        public override void OnResume()
        {
            RefreshExecuteMethod();
        }

        /// <summary>
        /// Strategy for the older endpoint. Its request ignores Param and always asks for the last
        /// 30 days.
        /// </summary>
        private class OnlineHistoryV2 : IOnlineHistoryProcess
        {
            public HistoryMainGridViewModel ViewModel { get; set; }

            public OnlineHistoryV2(HistoryMainGridViewModel viewModel)
            {
                ViewModel = viewModel;
            }

            public virtual async Task GetListBookHistories()
            {
                // RecentBookTime is the current local time minus 30 days, converted by
                // UiUtils.GetLongFromDateTime. The update and delete ID lists are sent empty.
                var request = new HistoryRequest
                {
                    PhoneNumber = SessionStore.User.Phone,
                    Password = SessionStore.User.Password,
                    RecentBookTime = UiUtils.GetLongFromDateTime(DateTime.Now.AddDays(-30)),
                    UpdateIDs = new List<string>(),
                    DeleteIDs = new List<string>()
                };
                // Registers the controller callbacks. A null response or a null or empty Histories
                // list counts as no result, and RefreshComplete is registered as the finish
                // handler.
                await new OnlineHistoryV2Controller()
                      .OnSubscribe(request)
                      .IsNoResult(response =>
                       {
                           return (response?.Histories?.Count ?? 0) == 0;
                       })
                      .OnNoResult(r =>
                       {
                           ViewModel.SetNoResult(Shared.Core.Resources.Strings.HistoryNotBooking);
                       })
                      .OnError((i, response) =>
                       {
                           ViewModel.SetError(Shared.Core.Resources.Strings.ErrorAlert);
                       })
                      .OnFinish(ViewModel.RefreshComplete)
                      .OnComplete(response =>
                       {
                           ViewModel.WaitState = WaitViewState.Visible;
                           // Each returned history is wrapped in a HistoryItem. WaitState is set
                           // to Visible before the new collection replaces DataSet.
                           ViewModel.DataSet = response.Histories.Select(x => { return new HistoryItem(x); })
                                                       .ToObservableCollection();
                       });
            }


            public void ItemTappedExecute(HistoryItem t, HistoryPageParam param)
            {
                // Entries without a parsed order open the detail page built from the raw
                // HistoryParser. Here ViewModel.Param is passed rather than the param argument.
                var order = t.HistoryParserOrder;
                if (order == null)
                {
                    PageMap.Next(new HistoryDetailPage(new HistoryModel(t.HistoryParser)
                                                       {
                                                           StatusStr = t.StatusStr,
                                                           TextColorState = t.TextColorState,
                                                           TimeDisplay = t.TimeDisplay,
                                                           TimeGroup = t.TimeGroup
                                                       }, ViewModel.Param));
                    return;
                }

                // An entry counts as an active trip when it was created OK, has a destination and
                // trip data, and the trip is neither cancelled by the customer nor complete. Such
                // entries open the driver info page.
                if (order.Status == HistoryStatus.CreateOk && order.ToAddress != null && order.HistoryOrderTrip != null
                 && order.HistoryOrderTrip.OrderStatus != OrderStatus.CustomerCancel
                 && order.HistoryOrderTrip.OrderStatus != OrderStatus.Complete)
                {
                    PageMap.Next(new HistoryOrders.HistoryDriverInfoPage(t.HistoryParserOrder));
                    return;
                }

                // Every other order opens the detail page, reusing the list item's status text,
                // colour and time labels.
                PageMap.Next(new HistoryDetailPage(new HistoryModel(order)
                                                   {
                                                       StatusStr = t.StatusStr,
                                                       TextColorState = t.TextColorState,
                                                       TimeDisplay = t.TimeDisplay,
                                                       TimeGroup = t.TimeGroup
                                                   }, param));
            }

            #region Event handlers

            /// <summary>
            /// Named handlers with the same behaviour as the lambdas registered in
            /// GetListBookHistories.
            /// </summary>
            private void OnNoResult(HistoryResponse r)
            {
                ViewModel.SetNoResult(Shared.Core.Resources.Strings.HistoryNotBooking);
            }

            private void OnError(ErrorCode i, HistoryResponse response)
            {
                ViewModel.SetError(Shared.Core.Resources.Strings.ErrorAlert);
            }

            private void OnComplete(HistoryResponse response)
            {
                ViewModel.WaitState = WaitViewState.Visible;
                ViewModel.DataSet = response.Histories.Select(x => { return new HistoryItem(x); })
                                            .ToObservableCollection();
            }

            #endregion
        }

        /// <summary>
        /// Strategy whose request takes its date range and filter state from Param. After the list
        /// loads, it opens the detail of an entry named by a pending notification.
        /// </summary>
        private class OnlineHistoryV3 : IOnlineHistoryProcess
        {
            public HistoryMainGridViewModel ViewModel { get; set; }

            public OnlineHistoryV3(HistoryMainGridViewModel viewModel)
            {
                ViewModel = viewModel;
            }

            public virtual async Task GetListBookHistories()
            {
                await GetListHistoryV3();
            }

            public async Task GetListHistoryV3()
            {
                // Param must be non-null because the request below reads its dates and filter.
                if (ViewModel.Param == null) ViewModel.Param = new HistoryPageParam();
                // FromDate and ToDate hold seconds. Each is turned into a DateTime with
                // Second2DateTime and then into server seconds with ServerCurrentSeconds before
                // sending.
                var request = new HistoryRequestV3
                              {
                                  PhoneNumber = SessionStore.User.Phone,
                                  Password = SessionStore.User.Password,
                                  RecentBookTime = ViewModel.Param.FromDate.Second2DateTime().ServerCurrentSeconds(),
                                  UpdateIDs = new List<string>(),
                                  DeleteIDs = new List<string>(),
                                  FilterState = ViewModel.Param.FilterState,
                                  ToDate = ViewModel.Param.ToDate.Second2DateTime().ServerCurrentSeconds(),
                              };
                await new OnlineHistoryV3Controller()
                      .OnSubscribe(request)
                      .IsNoResult(response =>
                       {
                           // Emptiness is judged on the wrapped Data's Histories. A null Data or a
                           // null list counts as no result.
                           return (response.Data?.Histories?.Count ?? 0) == 0;
                       })
                      .OnNoResult(r =>
                       {
                           ViewModel.SetNoResult(Strings.HistoryNotBooking);
                       })
                      .OnError((i, response) =>
                       {
                           // A message from the server response is shown when present. Otherwise
                           // the generic error alert is used.
                           ViewModel.SetError(response?.Message ?? Strings.ErrorAlert);
                       })
                      .OnFinish(ViewModel.RefreshComplete)
                      .OnComplete(response =>
                       {
                           ViewModel.WaitState = WaitViewState.Visible;
                           ViewModel.DataSet = response.Histories.Select(x => { return new HistoryItem(x); })
                                                       .ToObservableCollection();
                           // Runs only after DataSet is filled, because the notification lookup
                           // searches the loaded items.
                           ShowDetailByNotification();
                       });
            }

            protected void ShowDetailByNotification()
            {
                try
                {
                    // GetAndRemove consumes the stored book code, so a notification opens its
                    // detail only on the first load after it arrives.
                    var bookId = ParameterStore.GetAndRemove<string>(ParameterStoreKey.UpdateSenderFee);
                    if (!string.IsNullOrWhiteSpace(bookId))
                    {
                        // Takes the first item whose order BookCode equals the stored code. An
                        // item without a parsed order throws here and ends in the catch below.
                        var item = ViewModel.DataSet?.FirstOrDefault(item => bookId.Equals(item.HistoryParserOrder.BookCode));
                        if (item != null)
                        {
                            ItemTappedExecute(item, ViewModel.Param);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any failure during the lookup or navigation is logged at debug level and
                    // swallowed, so the loaded list stays displayed.
                    Logger.Debug("ShowDetailByNotification =>>>", e.Message);
                }
            }

            /// <summary>
            /// Unlike V2, the order is used without a null check, so every item is expected to
            /// carry a HistoryParserOrder. V4 inherits this method.
            /// </summary>
            public virtual void ItemTappedExecute(HistoryItem t, HistoryPageParam param)
            {
                var order = t.HistoryParserOrder;
                if (order.Status == HistoryStatus.CreateOk && order.ToAddress != null && order.HistoryOrderTrip != null
                 && order.HistoryOrderTrip.OrderStatus != OrderStatus.CustomerCancel
                 && order.HistoryOrderTrip.OrderStatus != OrderStatus.Complete)
                {
                    PageMap.Next(new HistoryOrders.HistoryDriverInfoPage(order));
                    return;
                }

                // Non-active orders open the detail page with the caller's param, keeping the
                // item's status and time labels.
                PageMap.Next(new HistoryDetailPage(new HistoryModel(order)
                                                   {
                                                       StatusStr = t.StatusStr,
                                                       TextColorState = t.TextColorState,
                                                       TimeDisplay = t.TimeDisplay,
                                                       TimeGroup = t.TimeGroup
                                                   }, param));
            }

            #region Event handlers

            /// <summary>
            /// Named handlers with the same behaviour as the lambdas registered in
            /// GetListHistoryV3.
            /// </summary>
            private void OnNoResult(HttpResponse<HistoryResponseV3> r)
            {
                ViewModel.SetNoResult(Shared.Core.Resources.Strings.HistoryNotBooking);
            }

            private void OnError(ErrorCode i, HttpResponse<HistoryResponseV3> response)
            {
                ViewModel.SetError(response?.Message ?? Shared.Core.Resources.Strings.ErrorAlert);
            }

            private void OnComplete(HistoryResponseV3 response)
            {
                ViewModel.WaitState = WaitViewState.Visible;
                ViewModel.DataSet = response.Histories.Select(x => { return new HistoryItem(x); })
                                            .ToObservableCollection();
                ShowDetailByNotification();
            }

            #endregion
        }

        /// <summary>
        /// Same as V3 except for the request type and controller. Tap navigation and notification
        /// handling are inherited unchanged.
        /// </summary>
        private class OnlineHistoryV4 : OnlineHistoryV3
        {
            public OnlineHistoryV4(HistoryMainGridViewModel viewModel) : base(viewModel)
            {
            }

            /// <summary>
            /// Overrides the V3 loader so the constructor's V4 choice actually sends the V4
            /// request.
            /// </summary>
            public override async Task GetListBookHistories()
            {
                await GetListHistoryV4();
            }

            private async Task GetListHistoryV4()
            {
                if (ViewModel.Param == null) ViewModel.Param = new HistoryPageParam();
                // Built from the same Param fields and conversions as the V3 request.
                var request = new HistoryRequestV4
                              {
                                  PhoneNumber = SessionStore.User.Phone,
                                  Password = SessionStore.User.Password,
                                  RecentBookTime = ViewModel.Param.FromDate.Second2DateTime().ServerCurrentSeconds(),
                                  UpdateIDs = new List<string>(),
                                  DeleteIDs = new List<string>(),
                                  FilterState = ViewModel.Param.FilterState,
                                  ToDate = ViewModel.Param.ToDate.Second2DateTime().ServerCurrentSeconds(),
                              };
                await new OnlineHistoryV4Controller()
                      .OnSubscribe(request)
                      .IsNoResult(response =>
                       {
                           // As in V3, a null Data or an empty or null Histories list counts as no
                           // result.
                           return (response.Data?.Histories?.Count ?? 0) == 0;
                       })
                      .OnNoResult(r =>
                       {
                           ViewModel.SetNoResult(Strings.HistoryNotBooking);
                       })
                      .OnError((i, response) =>
                       {
                           ViewModel.SetError(response?.Message ?? Strings.ErrorAlert);
                       })
                      .OnFinish(ViewModel.RefreshComplete)
                      .OnComplete(response =>
                       {
                           ViewModel.WaitState = WaitViewState.Visible;
                           ViewModel.DataSet = response.Histories.Select(x => { return new HistoryItem(x); })
                                                       .ToObservableCollection();
                           // Opens the notification's entry through the inherited V3 lookup once
                           // the list is shown.
                           ShowDetailByNotification();
                       });
            }


            #region Event handlers

            /// <summary>
            /// Named handlers with the same behaviour as the lambdas registered in
            /// GetListHistoryV4.
            /// </summary>
            private void OnNoResult(HttpResponse<HistoryResponseV4> r)
            {
                ViewModel.SetNoResult(Shared.Core.Resources.Strings.HistoryNotBooking);
            }

            private void OnError(ErrorCode i, HttpResponse<HistoryResponseV4> response)
            {
                ViewModel.SetError(response?.Message ?? Shared.Core.Resources.Strings.ErrorAlert);
            }

            private void OnComplete(HistoryResponseV4 response)
            {
                ViewModel.WaitState = WaitViewState.Visible;
                ViewModel.DataSet = response.Histories.Select(x => { return new HistoryItem(x); })
                                            .ToObservableCollection();
                ShowDetailByNotification();
            }

            #endregion
        }
    }
}
