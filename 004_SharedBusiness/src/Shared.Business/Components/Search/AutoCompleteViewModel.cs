/*
 * Runs the address autocomplete box. Typed text goes through OnTextChange, which drops blank or
 * too-short input, answers from a per-text cache, or passes the text to a request strategy. That
 * strategy either calls SearchAddress at once or throttles calls on a timer, depending on the
 * configured TimerRequest. SearchAddress queries the provider object built by InitApiProcess,
 * caches the result and publishes only the newest request's answer through SetSuccess.
 * ReloadConfig fetches settings from the server and rebuilds the provider, changing the strategy
 * only if the timer mode changed. The view's appear and disappear calls start and stop the timer.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Input;
using Shared.Business.Components.Search.ValneFen;
using Shared.Business.Components.Search.ValneFenV2;
using Shared.Business.Components.Search.Google;
using Shared.Business.Components.Search.OpenMap;
using Shared.Business.Components.Search.VietMap;
using Shared.Business.Config;
using Shared.Business.Models;
using Shared.Business.Storage;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Shared.Connect.Controller.ApiConfig;
using Shared.Connect.Http.Core;
using Shared.Connect.ApiCore;
using Shared.Business.Storage.Bo;
using Shared.Core.Dialog;
using Shared.Business.VersionConfig;
using Xamarin.Forms;

namespace Shared.Business.Components.Search
{
    public class AutoCompleteViewModel : ListViewViewModel<BaAddress>
    {
        /// <summary>
        /// Keyed by the trimmed query text and filled by every successful response, including stale
        /// ones. It is never cleared here, and ReloadConfig does not reset it, so answers from a
        /// previous provider are still served after a switch.
        /// </summary>
        private readonly ConcurrentDictionary<string, AutoCompleteCache> _addressCaches;

        public ICommand TextChangeCommand { get; set; }
        public ViewViewModel DeleteAddressViewModel { get; set; }

        // searchIcon
        private IconTextViewModel _searchText;

        public IconTextViewModel SearchText
        {
            get => _searchText;
            set => SetProperty(ref _searchText, value, nameof(SearchText));
        }

        private bool _visibilitySearchIcon = true;

        public bool VisibilitySearchIcon
        {
            get => _visibilitySearchIcon;
            set => SetProperty(ref _visibilitySearchIcon, value, nameof(VisibilitySearchIcon));
        }

        private SpeechToTextProcess SpeechToTextProcess { get; }

        public LabelViewModel MicrophoneIcon { get; }


        private bool _visibilityListView;

        public bool VisibilityListView
        {
            get => _visibilityListView;
            set => SetProperty(ref _visibilityListView, value, nameof(VisibilityListView));
        }

        /// <summary>
        /// API search
        /// 
        /// </summary>
        private AbstractAutoComplete ApiProcess { get; set; }

        /// <summary>
        /// cấu hình, nguồn API lấy gợi ý từ địa chỉ
        /// </summary>
        private AutoSearchType Config => AutoCompleteParam.Config;

        public SearchAddressPageParams Param { get; set; }
        private AutoCompleteParam AutoCompleteParam { get; set; }

        /// <summary>
        /// AutoCompleteParam must be set first because Config reads through it. InitApiProcess gets
        /// the same config as old and new, but _process is still null at that point, so the
        /// strategy is created anyway.
        /// </summary>
        public AutoCompleteViewModel(AutoCompleteParam param)
        {
            AutoCompleteParam = param;
            _addressCaches = new ConcurrentDictionary<string, AutoCompleteCache>();
            TextChangeCommand = new Command<string>(OnTextChange);
            // The clear button starts hidden and is shown by OnTextChange once non-blank text
            // arrives.
            DeleteAddressViewModel = new ViewViewModel(OnDeleteSearchAddress, 500)
            {
                IsVisible = false
            };
            SearchText = new IconTextViewModel
            {
                BorderColor = Color.Transparent,
                TinColor = Colors.Primary
            };
            SpeechToTextProcess = new SpeechToTextProcess(this);
            MicrophoneIcon = new LabelViewModel(null)
            {
                Command = new DelegateCommand(() =>
                {
                    // The icon disables itself before speech-to-text starts so repeated taps are
                    // ignored; nothing in this class enables it again.
                    MicrophoneIcon.IsEnable = false;
                    SpeechToTextProcess.StartSpeechToText();
                })
            };
            InitApiProcess(Config, Config);
        }

        /// <summary>
        /// Builds the provider client from the config. The shared auto-map key wins, and a
        /// provider-specific key fills in only when that key is blank. OpenMap gets no key
        /// fallback, and its distance is divided by 1000, so 5000 becomes 5. The default branch
        /// covers ValneFen and any unlisted type.
        /// </summary>
        private void InitApiProcess(AutoSearchType autoSearchType, AutoSearchType oldType)
        {
            var searchType = autoSearchType.Type;
            var autoMapKey = ConfigParam.GetAutoMapKey();
            var config = new SearchAutoCompleteConfig
            {
                Key = autoMapKey.Key,
                Distance = autoSearchType.Distance,
                ToDistance = autoSearchType.ToDistance,
                Size = autoSearchType.Size,
                Url = autoSearchType.Url,
                Version = autoSearchType.ApiVietMapVersion,
                IsCurrentLocation = autoSearchType.IsCurrentLocation,
                IsFoundAdds = autoSearchType.IsFoundAdds,
            };
            switch (searchType)
            {
                case SearchAutoCompleteType.Google:
                    {
                        if (string.IsNullOrWhiteSpace(config.Key))
                        {
                            config.Key = autoSearchType.KeyGoogle;
                        }

                        ApiProcess = new GoogleAutoCompleteImpl(config);
                        break;
                    }
                case SearchAutoCompleteType.VietMap:
                    {
                        if (string.IsNullOrWhiteSpace(config.Key))
                        {
                            config.Key = autoSearchType.KeyVietMap;
                        }

                        ApiProcess = new VietMapAutoCompleteImpl(config);
                        break;
                    }
                case SearchAutoCompleteType.ValneFenV2:
                    {
                        if (string.IsNullOrWhiteSpace(config.Key))
                        {
                            config.Key = autoSearchType.Keys;
                        }

                        ApiProcess = new ValneFenV2AutoCompleteImpl(config);
                        break;
                    }
                case SearchAutoCompleteType.OpenMap:
                    {
                        config.Distance /= 1000;
                        ApiProcess = new OpenMapAutoCompleteImpl(config);
                        break;
                    }

                default:
                    {
                        if (string.IsNullOrWhiteSpace(config.Key))
                        {
                            config.Key = autoSearchType.Keys;
                        }

                        ApiProcess = new ValneFenAutoCompleteImpl(config);
                        break;
                    }
            }

            // The strategy is rebuilt only when the timer mode (TimerRequest >= 1000) flips. Going
            // from 500 to 1500 switches to the timer strategy. Going from 1200 to 2000 keeps the
            // existing timer, which reads the new interval only at its next StartTimer, that is,
            // the next time the view appears.
            if (_process != null)
            {
                Logger.Debug("!!! _process != null");
                if ((autoSearchType.TimerRequest >= 1000) != (oldType.TimerRequest >= 1000))
                {
                    Logger.Debug("!!! b1 != b2");
                    InitProcess(autoSearchType);
                }
            }
            else
            {
                Logger.Debug("!!! _process == null");
                InitProcess(autoSearchType);
            }
        }

        private bool _isAppeared;

        /// <summary>
        /// The old strategy is stopped before being replaced. The new one is started only if the
        /// view is currently shown, so no timer runs for a hidden page.
        /// </summary>
        private void InitProcess(AutoSearchType autoSearchType)
        {
            _process?.OnDisappearView();
            _process = autoSearchType.TimerRequest >= 1000
                ? new AutoCompleteProcessByTimer(this)
                : new AutoCompleteProcessDefault(this);
            if (_isAppeared)
            {
                _process.OnAppearView();
            }
        }

        /// <summary>
        /// Blank text resets the box and reports (null, false). Other text is trimmed before the
        /// length check. With a minimum length of 3, " ab " becomes "ab" and sends no request, but
        /// the clear button still shows. A cached non-empty list is shown at once; an empty cached
        /// list is requested again.
        /// </summary>
        public void OnTextChange(string text)
        {
            if (!ShouldSearchAddress())
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(text))
            {
                DeleteAddressViewModel.IsVisible = false;
                DataSet?.Clear();
                VisibilitySearchIcon = true;
                VisibilityListView = false;
                AutoCompleteParam.OnTextChangeFinished?.Invoke(null, false);
                return;
            }

            text = text.Trim();
            VisibilitySearchIcon = false;
            DeleteAddressViewModel.IsVisible = true;
            if (text.Length < ApiProcess.GetRequestMinLength())
            {
                return;
            }

            var result = _addressCaches.TryGet(text);
            if (result?.DataSet != null && result.DataSet.Count > 0)
            {
                SetSuccess(result.DataSet);
                return;
            }

            _process.Request(text);
        }

        private bool ShouldSearchAddress()
        {
            // A missing param or missing predicate means searching is allowed.
            return AutoCompleteParam?.ShouldSearchAddress == null || AutoCompleteParam.ShouldSearchAddress();
        }

        /// <summary>
        /// Reports (null, true), which tells listeners apart from blank typing in OnTextChange,
        /// where the flag is false.
        /// </summary>
        private void OnDeleteSearchAddress()
        {
            DataSet?.Clear();
            SearchText.Text = string.Empty;
            AutoCompleteParam.OnTextChangeFinished?.Invoke(null, true);
        }

        private AutoCompleteProcessDefault _process;
        /// <summary>
        /// Immediate strategy: every accepted text change becomes a request, and appear or
        /// disappear have no effect.
        /// </summary>
        private class AutoCompleteProcessDefault : IOnAppearView, IOnDisappearView
        {
            protected readonly AutoCompleteViewModel ViewModel;
            public AutoCompleteProcessDefault(AutoCompleteViewModel viewModel)
            {
                ViewModel = viewModel;
            }

            public virtual void Request(string text)
            {
                ViewModel.SearchAddress(text);
            }

            public virtual void OnAppearView()
            {

            }

            public virtual void OnDisappearView()
            { }
        }

        /// <summary>
        /// Throttled strategy: Request only records the latest text, and each timer tick sends it
        /// if it differs from the last text sent. Typing "ha", "han", "hano" within one interval
        /// sends only "hano". Retyping the text that was last sent sends nothing.
        /// </summary>
        private class AutoCompleteProcessByTimer : AutoCompleteProcessDefault
        {
            private string _lastText;
            private string _lastTextRequest;
            private Timer _timer;

            public AutoCompleteProcessByTimer(AutoCompleteViewModel viewModel) : base(viewModel)
            {

            }

            /// <summary>
            /// Runs on a timer thread every TimerRequest milliseconds.
            /// </summary>
            private void TimerOnElapsed(object sender, ElapsedEventArgs e)
            {
                if (_lastText == null || _lastTextRequest == _lastText) return;
                _lastTextRequest = _lastText;
                _lastText = null; // gán null để không request do bị re lại 2 lần
                ViewModel.SearchAddress(_lastTextRequest);
            }

            public override void Request(string text)
            {
                _lastText = text;
            }

            public override void OnAppearView()
            {
                // Stopping first keeps repeated appear calls from leaving two timers running.
                StopTimer();
                StartTimer();
            }

            public override void OnDisappearView()
            {
                StopTimer();
            }

            private void StartTimer()
            {
                _timer = new Timer
                {
                    Interval = ViewModel.Config.TimerRequest,
                    AutoReset = true,
                };
                _timer.Elapsed += TimerOnElapsed;
                _timer.Start();
            }

            private void StopTimer()
            {
                if (_timer == null) return;
                _timer.Elapsed -= TimerOnElapsed;
                _timer.Stop();
                _timer.Close();
            }
        }

        private async void SearchAddress(string text)
        {
            // Each search runs on the thread pool and stamps _requestId with the current ticks
            // before calling the provider, which returns that id with its result. Every result is
            // cached, but only the one whose id matches the latest stamp is shown. If request A
            // stamps 100 and B stamps 200, a late answer for A is cached but not displayed. Errors
            // are logged and swallowed.
            await Task.Run(async () =>
            {
                _requestId = DateTime.Now.Ticks;
                try
                {
                    var result = await ApiProcess.GetPlaceAutocomplete(text, Param, _requestId);
                    if (result != null)
                    {
                        _addressCaches.Put(text, result);
                        if (_requestId == result.RequestId)
                        {
                            SetSuccess(result.DataSet);
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.Debug("SearchAddress SELROVIK_SearchAddress_Error: ", e);
                }
            });
        }

        /// <summary>
        /// Id of the most recently started search, written by each SearchAddress task.
        /// </summary>
        private long _requestId;

        /// <summary>
        /// Called both from the cache path on the caller's thread and from SearchAddress on a pool
        /// thread.
        /// </summary>
        private void SetSuccess(ObservableCollection<BaAddress> addresses)
        {
            DataSet = addresses;
            VisibilityListView = true;
            AutoCompleteParam.OnTextChangeFinished?.Invoke(addresses, false);
        }

        /// <summary>
        /// Param must be set before this runs. The initial text goes through OnTextChange before
        /// the strategy starts, so under the timer strategy it is only stored and is sent at the
        /// first tick.
        /// </summary>
        public override void OnCreateView()
        {
            SearchText.Text = Param.SearchText;
            OnTextChange(SearchText.Text);
            _isAppeared = true;
            _process.OnAppearView();
        }

        /// <summary>
        /// On the newest API version both AUTO_SEARCH_TYPE and AUTO_MAP_KEY are fetched in one
        /// call; older versions fetch AUTO_SEARCH_TYPE only. On any error the callback is not
        /// invoked and the current provider stays.
        /// </summary>
        public async void ReloadConfig(Action<AutoSearchType> callback)
        {
            if (VersionApiExtension.IsEnable(VersionApi.V2024121102))
            {
                var request = new GetConfigParamsController();
                await request.OnSubscribe(new GetConfigParamsRequest
                {
                    PhoneNumber = SessionStore.User.Phone,
                    Keys = new List<string> { "AUTO_SEARCH_TYPE", "AUTO_MAP_KEY" }
                }).OnError((code, response) =>
                {
                }).OnResponseData(response =>
                {
                    var settings = response.Models?.Select(r =>
                        new Setting(r.Key, r.Value, r.ValueType));
                    ConfigParam.Update(settings);
                    // The previous config is captured before being replaced, so InitApiProcess can
                    // compare timer modes.
                    var oldConfig = AutoCompleteParam.Config;
                    AutoCompleteParam.Config = ConfigParam.GetAutoSearchType();
                    InitApiProcess(AutoCompleteParam.Config, oldConfig);
                    callback?.Invoke(AutoCompleteParam.Config);
                });
                return;
            }

            HttpResponse<GetConfigParamResponse> result;
            if (VersionApiExtension.IsEnable(VersionApi.V2024102401))
            {
                result = await new GetConfigParamV2Controller().Post(new GetConfigParamRequest
                {
                    PhoneNumber = SessionStore.User.Phone,
                    KeyConfig = "AUTO_SEARCH_TYPE"
                });
            }
            else
            {
                result = await new GetConfigParamController().Post(new GetConfigParamRequest
                {
                    PhoneNumber = SessionStore.User.Phone,
                    KeyConfig = "AUTO_SEARCH_TYPE"
                });
            }
            if (result.IsError() || result.Data == null) return;
            var data = result.Data;
            ConfigParam.Update(new Setting(data.Key, data.Value, data.ValueType));
            var old = AutoCompleteParam.Config;
            AutoCompleteParam.Config = ConfigParam.GetAutoSearchType();
            InitApiProcess(AutoCompleteParam.Config, old);
            callback?.Invoke(AutoCompleteParam.Config);
        }

        public override void OnAppearView()
        {
            // _isAppeared lets InitProcess decide whether a newly built strategy should start.
            _isAppeared = true;
            _process.OnAppearView();
        }

        public override void OnDisappearView()
        {
            _isAppeared = false;
            _process.OnDisappearView();
        }

        /// <summary>
        /// Load detail id
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public Task<BaAddress> GetPlaceDetail(BaAddress address)
        {
            // Uses the current provider, so after ReloadConfig switches providers, addresses found
            // with the old one are resolved by the new one.
            return ApiProcess.GetPlaceDetail(address);
        }
    }
}
