/*
 * Shows a paged history list of GalteTix orders that can be filtered through a bottom sheet and
 * sorted by last change date. Applying the filter copies the sheet's selections into the private
 * parameter fields, releases the sheet, and calls Init, which resets paging and reloads. The fetch
 * delegate given to OverridedListLogic reads those same fields on every page, so filter values
 * persist across pages until the next apply. Toggling the sort also calls Init. ErrorAlertCommand
 * shortens an error text, dispatches it and shows an alert.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Syncfusion.ListView.XForms;

using System.Data;
using Shared.Core.Converter;
using Shared.Data;
using Shared.Core;

namespace Shared.Business.PartnerComponents.GalteTix.History
{
    public class HistoryTabViewGalteTixViewModel : BaseViewModel
    {
        #region Field

        /// <summary>
        /// These filter fields start null and change only when the filter sheet is applied; every
        /// page fetch sends their current values.
        /// </summary>
        double? AmountToPayParam;

        DateTime? SearchDateFromParam;

        DateTime? SearchDateToParam;

        string OrderNumberParam;

        string ServiceIdStringParam;

        int[] StatusArrayParam;

        // Start Filter Bottom Sheet
        public GalteTixOrderFilterBottomSheet _GalteTixOrderFilterBottomSheet = null;
        /// <summary>
        /// The sheet and its view model are created lazily on first open and set back to null after
        /// apply, so the next open builds a fresh pair.
        /// </summary>
        public GalteTixOrderFilterBottomSheetViewModel _GalteTixOrderFilterBottomSheetViewModel = null;

        // End Filter Bottom Sheet

        #endregion Field

        #region Property

        private bool _isFilterActive;

        public bool IsFilterActive
        {
            get { return _isFilterActive; }
            set { OnPropertyChanged(ref _isFilterActive, value); }
        }

        // Используется только на историю
        private bool _sortedByLastChangeDate = true;

        public bool SortedByLastChangeDate
        {
            get { return _sortedByLastChangeDate; }
            set { OnPropertyChanged(ref _sortedByLastChangeDate, value); }
        }

        public Command OpenFilterCommand { get; set; }

        // Используется только на историю
        public Command SortingByLastChangeDateCommand { get; set; }

        public Command ErrorAlertCommand { get; set; }
        #endregion Property

        #region Method

        /// <summary>
        /// Resets the threshold, page index and loaded flag and clears DataSet before fetching, so
        /// a new filter or sort order never mixes with rows already loaded.
        /// </summary>
        public async Task Init()
        {
            this.ItemTreshold = 0;
            this.PageIndex = PAGE_INDEX_INIT;
            this.IsAllLoaded = false;

            this.DataSet.Clear();

            await this.AutoFetchItemsAndSave();
        }

        #endregion Method

        #region Misc

        /// <summary>
        /// True only when StatusArrayActive holds at least one value other than Unknown; null,
        /// empty or all-Unknown give false.
        /// </summary>
        private bool IsNotNullAndNotUnknownStatus()
        {
            return this.StatusArrayActive != null && this.StatusArrayActive.Any(es => es != EventTypes.Unknown);
        }

        #endregion Misc

        public HistoryTabViewGalteTixViewModel()
        {
            this.IsAllLoaded = false;

            this.OpenFilterCommand = new Command(async () =>
            {
                if (this._GalteTixOrderFilterBottomSheet == null)
                {
                    _GalteTixOrderFilterBottomSheetViewModel = new GalteTixOrderFilterBottomSheetViewModel();
                    _GalteTixOrderFilterBottomSheet = new GalteTixOrderFilterBottomSheet(_GalteTixOrderFilterBottomSheetViewModel);

                    // The animation is awaited before the apply callback is assigned.
                    await _GalteTixOrderFilterBottomSheet.Animation();

                    _GalteTixOrderFilterBottomSheet.OnClickCallbackProc = async () =>
                    {
                        var viewModel = _GalteTixOrderFilterBottomSheetViewModel;

                        this.AmountToPayParam = viewModel.AmountToPayText;
                        this.OrderNumberParam = viewModel.OrderNumberText;
                        this.SearchDateFromParam = (viewModel.StartDate as MonthDateModel)?.Date;
                        this.SearchDateToParam = (viewModel.EndDate as MonthDateModel)?.Date;
                        // Keeps only active status switches, casting each key to int; two active
                        // switches give a two-element array.
                        this.StatusArrayParam = viewModel.StatusSwitchList
                            ?.Where(ss => ss.IsActive).Select(ss => (int)ss.Key).ToArray();
                        // Only active vehicle switches whose ValueBool has a value are kept; each
                        // value is cast to int and packed into one string.
                        this.ServiceIdStringParam = viewModel.VehicleSwitchList?.Where(es => es.IsActive
                            && es.ValueBool.HasValue)?.Select(es => (int)es.ValueBool)?.PackDelimiter();

                        // Отцепляем выбранный режим статуса.
                        viewModel.StatusSwitchList = null;

                        // Защита от переиспользовании лишней памяти.
                        this._GalteTixOrderFilterBottomSheet = null;
                        this._GalteTixOrderFilterBottomSheetViewModel = null;

                        // The indicator is computed from StatusArrayActive, not from the
                        // StatusArrayParam just copied.
                        this.IsFilterActive = this.IsNotNullAndNotUnknownStatus();

                        await this.Init();
                    };
                }

                // Shows the sheet whether it was just created or is reused from an earlier open
                // that was not applied.
                this._GalteTixOrderFilterBottomSheet.Show();
            });

            // Используется только на историю
            this.SortingByLastChangeDateCommand = new Command(async() => {
                // Flips the order; true is sent to the fetch as sortDateModified 1, false as 0.
                SortedByLastChangeDate = !SortedByLastChangeDate;
                
                await this.Init();
            });

            this.ItemTreshold = 0;

            this.OverridedListLogic.GetDataMethod = async () =>
            {
                // skip equals the count already in ItemsSource, so with 20 loaded the next request
                // starts at item 20; callKeyTest is sent only when PageIndex is -1.
                var response = await GalteTixExtractor.FetchHistoryOrderList(
                    skip: this.ItemsSource.Count,
                    sortDateModified: SortedByLastChangeDate ? 1 : 0,
                    amountToPay: this.AmountToPayParam,
                    searchDateFrom: this.SearchDateFromParam,
                    searchDateTo: this.SearchDateToParam,
                    orderNumber: this.OrderNumberParam,
                    serviceIdString: this.ServiceIdStringParam,
                    statusArray: this.StatusArrayParam,
                    callKeyTest: this.PageIndex == -1 ? "galteTix History #1" : null);

                return response;
            };
            // Outdated only while not everything is loaded and the first item's LastFetched time
            // is judged outdated.
            this.OverridedListLogic.IsOutdatedMethod = () => !this.isAllLoaded
                && DallanexLogic.IsOutdated(
                    dataFetchedTimestamp: this.ItemsSource?.FirstOrDefault()?.LastFetched,
                    isOrderRideList: false);

            this.ErrorAlertCommand = new Command((obj) =>
            {
                var text = obj as string;

                // Texts longer than 16 characters are cut to their first 16 characters before
                // dispatch and alert.
                if (text.Length > 16)
                {
                    text = text.Substring(0, 16);
                }

                EventDispatcher.DispatchOrderRideListMarkForCrush(text);

                Parent.Alert("Error Data Primitif", text);
            });
        }
    }
}
