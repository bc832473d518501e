/*
 * Builds a developer page that lists local Realm entity types by a display title and opens a
 * per-type view when a row is tapped. The constructor fills the list with Table entries, each
 * pairing a title with an entity Type. The tap handler then hands the chosen entry and this page's
 * navigation to the entry's Action, which by default pushes a TableView built from that entry.
 */
using System;
using System.Collections.Generic;
using Shared.Data.RealmEntity;
using Syncfusion.ListView.XForms;
using Syncfusion.ListView.XForms.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.ZDeveloper.Storage{
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class DatabaseView{
public DatabaseView(){
    InitializeComponent();
    // Eighteen entries are created here; the order of this list is the order shown on screen.
    SfListViewName.ItemsSource = new List<Table>(){
        new Table("Bảng địa chỉ (AddressHistory)",typeof(AddressHistoryRealm)),
        new Table("Bảng cuốc khách(BookedHistory)",typeof(BookedHistoryRealm)),
        new Table("Bảng công ty (Company)",typeof(CompanyRealm)),
        new Table("Bảng cấu hình (ConfigParam)",typeof(SettingRealm)),
        new Table("Bảng Vùng (Landmark)",typeof(LandmarkRealm)),
        new Table("Bảng giá tiền cho loại xe (Price)",typeof(PriceRealm)),
        new Table("Bảng đánh giá (RateNote)",typeof(RateNoteRealm)),
        new Table("Bảng danh sách tuyến (Route)",typeof(RouteRealm)),
        new Table("Bảng loại xe trong tuyến (RouteVehicle)",typeof(RouteVehicleRealm)),
        new Table("Bảng thông tin khách hàng (User)",typeof(UserRealm)),
        new Table("Bảng loại xe (VehicleType)",typeof(VehicleTypeRealm)),
        new Table("Bảng điểm nổi bật (HighlightAddress)",typeof(HighlightAddressRealm)),
        new Table("Bảng version đồng bộ dữ liệu (VersionData)",typeof(VersionDataRealm)),
        new Table("Bảng thông tin cuốc đặt lịch (BookSchedule)",typeof(ScheduleRealm)),
        new Table("Bảng đơn hàng (OrderTrip)",typeof(OrderTripRealm)),
        new Table("Bảng Giỏ hàng (ScheduleOrder)",typeof(ScheduleOrderRealm)),
        new Table("Bảng tiện ích (UtilitiesService)",typeof(UtilitiesServiceRealm)),
        new Table("Bảng Domain (HostRealm)",typeof(HostRealm))
    };
    SfListViewName.ItemTapped += (sender, args) =>{
        // Taps on non-record rows such as headers or group items are ignored, so the casts below
        // only ever see Table items.
        if(args.ItemData == null || args.ItemType != ItemType.Record) return;
        ((Table)args.ItemData).Action?.Invoke((Table)args.ItemData,Navigation);
    };
}
}
    
public class Table{
public string Title { get; set; }
public Type Type { get; set; }

/// <summary>
/// The default action ignores the page and pushes a TableView for the tapped entry onto the given
/// navigation stack.
/// </summary>
public Action<Table, INavigation> Action = (item, navigation) =>{
    navigation.PushAsync(new TableView(item));
};

public Table(string title, Type type){
    Title = title;
    Type = type;
}
}
}
