/*
 * Shows a developer page that lists the connection environment, the app version and build, and the
 * API, server and gateway versions in a Syncfusion list view. The list is rebuilt each time the
 * page appears, so session values that changed while away show on return. Tapping a record row
 * calls that item's Tapped delegate.
 */
using System.Collections.Generic;
using Shared.Business.Storage;
using static Shared.Connect.NetStore;
using Syncfusion.ListView.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.ZDeveloper.AppInformation
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ZVersionSystemPage : ContentPage
    {
        public ZVersionSystemPage()
        {
            InitializeComponent();
            SfListViewName.ItemTapped += (sender, args) =>
            {
                if (args.ItemData == null) return;
                // Header and other non-record rows are ignored, and the cast below relies on every
                // record being a ZListModel.
                if (args.ItemType != ItemType.Record) return;
                ZListModel model = (ZListModel)args.ItemData;
                // Items without a Tapped delegate, like all five built here, do nothing on tap.
                model.Tapped?.Invoke(model);
            };
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            List<ZListModel> listModels = new()
            {
                new ZListModel
                {
                    Title = "Hệ thống sử dụng",
                    Description = ConnectionEnvType.ToString()
                },
                new ZListModel
                {
                    Title = "Phiên bản Applx",
                    Description = $"{AppInfo.VersionString}({AppInfo.BuildString})"
                },
                new ZListModel
                {
                    Title = "Phiên bản Api",
                    Description = $"{SessionStore.ApiDefaultVersion}"
                },         new ZListModel
                {
                    Title = "Phiên bản Server Appkh",
                    Description = $"{SessionStore.Current.VersionServer}"
                },         new ZListModel
                {
                    Title = "Phiên bản GateWay",
                    Description = $"{SessionStore.ApiGateWayVersion}"
                },
            };
            // The list is replaced on every appearance rather than updated in place.
            SfListViewName.ItemsSource = listModels;
        }
    }
}
