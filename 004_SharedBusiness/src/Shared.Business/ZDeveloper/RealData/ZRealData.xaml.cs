/*
 * Shows a list of five labelled snapshots of account, session, booking and network-log state.
 * Tapping a row with a value pushes a detail page built from its label and object. Tapping a row
 * whose value is null shows a toast instead.
 */
using Shared.Connect;
using Shared.Core;
using Shared.Business.Storage;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.ListView.XForms;

namespace Shared.Business.ZDeveloper.RealData
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ZRealData : ContentPage
    {
        public ZRealData()
        {
            InitializeComponent();

            // Each value is read once, when the page is built, so the list keeps the objects those
            // properties returned at that moment.
            SfListViewName.ItemsSource = new List<Tuple<string, object>>
            {
                new Tuple<string, object>("Thông tin tài khoản", SessionStore.User),
                new Tuple<string, object>("Thông tin SessionStore", SessionStore.Current),
                new Tuple<string, object>("Thông tin ActiveBookedStore", SessionStore.ActiveBooked),
                new Tuple<string, object>("Danh sách bản tin Tcp", NetStore.Current.TcpLogModels),
                new Tuple<string, object>("Danh sách Api được gọi", NetStore.Current.ApiLogModels),
            };

            SfListViewName.ItemTapped += async (sender, args) =>
            {
                // Only record rows carry a tuple; other item types, such as headers, are ignored.
                if (args.ItemData == null || args.ItemType != ItemType.Record) return;

                // The cast relies on every item being the tuple type assigned above.
                var (key, value) = (Tuple<string, object>)args.ItemData;
                if (value == null)
                {
                    Shared.Core.Dialog.Toast.Show(key + " = null");
                    return;
                }

                await this.Navigation.PushAsync(new ZRealDataDetail(key, value));
            };
        }
    }
}
