/*
 * Builds a read-only page that lists the app's version and build tracking data from
 * Xamarin.Essentials VersionTracking as label and value rows. The constructor loads the XAML
 * layout, then fills a Syncfusion list view with one ApplicationInfoModel per tracked fact. Each
 * value is read and turned into text at construction time.
 */
using System.Collections.Generic;
using Shared.Core.Extender;
using Syncfusion.ListView.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.ZDeveloper
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VersionTrackingView : ContentPage
    {

        /// <summary>
        /// One list row. Name holds the label and Value holds the display text. The properties
        /// raise no change notifications, so a row keeps the text it was built with.
        /// </summary>
        public class ApplicationInfoModel
        {
            public string Name { get; set; }
            public string Value { get; set; }
        }

        public VersionTrackingView()
        {
            // InitializeComponent creates SfListViewName from the XAML, so ItemsSource can only be
            // assigned after this call.
            InitializeComponent();

            // The list is built once per page instance. Its values show the tracking state when
            // the page was created and are not refreshed while the page stays open.
            SfListViewName.ItemsSource = new List<ApplicationInfoModel>()
            {
                new ApplicationInfoModel()
                {
                    // Boolean flags become "True" or "False" through ToString. The two history
                    // sequences are passed to JoinString with an identity selector and a comma
                    // separator.
                    Name = "First time ever launched application",
                    Value = VersionTracking.IsFirstLaunchEver.ToString()
                },
                new ApplicationInfoModel()
                {
                    Name = "First time launching current version",
                    Value = VersionTracking.IsFirstLaunchForCurrentVersion.ToString()
                },
                new ApplicationInfoModel()
                {
                    Name = "First time launching current build",
                    Value = VersionTracking.IsFirstLaunchForCurrentBuild.ToString()
                },
                new ApplicationInfoModel()
                {
                    Name = "Current app version",
                    Value = VersionTracking.CurrentVersion
                },
                new ApplicationInfoModel()
                {
                    Name = "Current build",
                    Value = VersionTracking.CurrentBuild
                },
                new ApplicationInfoModel()
                {
                    Name = "Previous app version",
                    Value = VersionTracking.PreviousVersion
                },
                new ApplicationInfoModel()
                {
                    Name = "Previous app build",
                    Value = VersionTracking.PreviousBuild
                },
                new ApplicationInfoModel()
                {
                    Name = "First version of app installed",
                    Value = VersionTracking.FirstInstalledVersion
                },
                new ApplicationInfoModel()
                {
                    Name = "First build of app installed",
                    Value = VersionTracking.FirstInstalledBuild
                },
                new ApplicationInfoModel()
                {
                    Name = "List of versions installed",
                    Value = VersionTracking.VersionHistory.JoinString(s => s,",")
                },
                new ApplicationInfoModel()
                {
                    Name = "List of builds installed",
                    Value = VersionTracking.BuildHistory.JoinString(s => s,",")
                }
            };
        }
    }
}
