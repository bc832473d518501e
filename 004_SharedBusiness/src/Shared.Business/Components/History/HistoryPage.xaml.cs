/*
 * Shows the history dashboard as a page. The optional title is applied, and the whole content is a
 * DashboardHistoryTabView created with its first flag false and the given parameters, which carry
 * the date window and filter options.
 */
using System;
using Shared.Business.Storage.Bo;
using Shared.Business.Utilities;
using Shared.Connect.Controller.ApiHistory;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.History
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HistoryPage : LfContentPage
    {
        public HistoryPage(string title, HistoryPageParam param)
        {
            InitializeComponent();
            // A null or whitespace title keeps the page's existing title.
            if (!string.IsNullOrWhiteSpace(title))
            {
                Title = title;
            }
            Content = new DashboardHistoryTabView(false, param);
        }
    }

    public class HistoryPageParam
    {
        public Action<ScheduleOrder> BookAgain { get; set; }

        /// <summary>
        /// Field initializers run on each construction, so the default window is the 30 days before
        /// the moment this object is created, converted to longs by UiUtils.
        /// </summary>
        public long FromDate = UiUtils.GetLongFromDateTime(DateTime.Now.AddDays(-30));

        public long ToDate = UiUtils.GetLongFromDateTime(DateTime.Now);

        public HistoryFilterStateEnum FilterState { get; set; }

        public bool IsActive { get; set; }
    }
}
