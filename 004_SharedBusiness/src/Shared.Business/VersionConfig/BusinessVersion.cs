/*
 * Lists business versions as an int-backed enum whose values never decrease from one member to the
 * next. Each member carries a System.ComponentModel Description attribute that holds that
 * version's release notes as plain text. Nothing in the enum reads these notes; they are ordinary
 * strings that reflection can read. A version is added by appending a member with a value no lower
 * than the last one.
 */
using System.ComponentModel;

namespace Shared.Business.VersionConfig
{
    /// <summary>
    /// Every value is set explicitly rather than taken from its position, so inserting a member
    /// between two others shifts no existing value.
    /// </summary>
    public enum BusinessVersion
    {
        /// <summary>
        /// Values start at 1, not 0, so default(BusinessVersion), which is 0, matches no member.
        /// </summary>
        [Description("Build app: 2020.06.01")]
        V01062020 = 1,

        /// <summary>
        /// Notes separate their items with \n, and leading dashes or spaces are kept exactly as
        /// written, so any screen that shows this text shows them too.
        /// </summary>
        [Description("- Thêm chức năng đơn hàng\n- Sửa lỗi gọi điện trên android 30 (phải thêm query trong AndroidManifest)")]
        V01092021 = 2,

        [Description("- Sử lỗi khuyến mãi")]
        V15102021 = 3,

        [Description("- Tích hợp server backup\n- tích hợp server test dùng chung altetra")]
        V12112021 = 4,

        /// <summary>
        /// The value jumps from 4 to 100 here, and later to 200, 4000300, 6503183 and 200409260;
        /// with these gaps no later member falls below an earlier one, so &lt; and &gt; comparisons
        /// follow member order.
        /// </summary>
        [Description("Thêm phần tên loại xe trong bản tin Shared.Connect.Tcp.Reader.CarInfoModel#VehicleTypeName\nTăng version lớn lên để tránh các trường hợp khác chưa nâng cấp tính năng này")]
        V31122021 = 100,

        [Description("Thêm chức năng xóa tài khoản khi đăng nhập tài khoản review\nSửa lỗi tự nhiên load nhiều đơn trên norlator\nChuyển OnResume gọi trực tiếp sang OnAppear")]
        V20220806 = 101,

        /// <summary>
        /// The see cref text sits inside a string literal, not an XML doc comment, so the compiler
        /// neither checks nor links these names, and renaming those types leaves this text
        /// unchanged.
        /// </summary>
        [Description("Thêm cấu hình giao diện GALTETIX\nThêm điểm yêu thích trường học\nThêm danh sách điểm môi giới\nsee cref=\"CheckPriceAndSaleOffCodeV5Controller\" thêm tính tiền theo tiện ích\nCheckPriceAndSaleOffCodeV4: bỏ qua không sử dụng => chuyển hết sang sử dụng CheckPriceAndSaleOffCodeV5\nInitBookMessage1209: thêm danh sách tiện ích\n <see cref=\"CheckBeforeBookOrderController\"/> thêm danh sách tiện ích\nxóa class StringUpper => chuyển chữ hoa trên giao diện")]
        V20220810 = 200,
        [Description("Build Ninh Bình Hãng Alpha\nBuild app Thanh Hoa Hãng Beta")]
        V20220813 = 201,
        
        /// <summary>
        /// Shares the value 201 with the member above. C# allows this, but casts and comparisons
        /// cannot tell the two apart, and which name Enum.ToString returns for 201 is not defined.
        /// </summary>
        [Description("Nâng cấp targetSdkVersion = 31, SplashActivity: exported = true, MyFirebaseMessagingService: exported = true\nBuild app Cà Mau Hãng Gamma\nSửa tất cả các UiUtils.FormatMoneyByVnd => thành Utils.FormatMoney\n- nâng cấp ứng ứng dụng từ android 11 => sang android 12\n1. targetSdkVersion = 31\n2. Tất cả các Activity, service, bradcast sử dụng intent filter đều phải khai báo android:exported\n3. PendingIntent phải dùng FLAG_IMMUTABLE hoặc FLAG_MUTABLE\n- trên Android thì OnResume cũng gọi vào OnAppear trên page")]
        V20220907 = 201,
        
        [Description("Sửa lỗi norlator theo nhóm đơn từ server, sửa giao diện cải tiến\nChọn vị trí trên GalteTix cập nhật lại tiền\nNâng cấp Hãng Delta\nChỉnh sửa màu xếp hạng\nNâng cấp Hãng Epsilon lên android 12")]
        V20221010 = 202,

        [Description("Thêm cấu hình để hiện thị giới tính, ngày sinh khi đăng ký\nClick vào vị trí ở màn hình home thì di chuyển về vị trí hiện tại và cập nhật lại tiền trên galtetix\nSửa phần nhiều đơn hàng cho norlator\nSửa lại kiểm tra thời gian check OTP, Thêm chức năng nhận tin nhắn cho galtetix")]
        V20221018 = 203,
        
        [Description(" Build appkh Android Hãng Zeta\nSửa lỗi quyền cập nhật avatar cho khách hàng\nBuild appkh ios Hãng Alpha\nBuild appkh ios Hãng Eta\nSửa lỗi trạng thái đơn hàng, gọi lái xe, lịch sử đơn hàng")]
        V20221123 = 204,
        
        [Description("Sửa lỗi giao diện danh sách đơn hàng trên ios => lỗi DynamicHeight\nThêm autocomplete theo api của vietmap")]
        V20221130 = 205,

        /// <summary>
        /// From here the values use a seven-digit scheme; 4000300 matches the Android number
        /// written in this member's own notes, which give a different number for iOS.
        /// </summary>
        [Description("chuyển tất cả các version của app về cùng 1 version từ 3.0.0(4000300)\nAndroid: 4000300\niOS: 300")]
        V20221207 = 4000300,
        
        [Description("fix dấu , thành dấu . trong tọa độ api VietMap\nThêm speech recognition cho android\nĐổi tên thương hiệu galteTix => galteTix")]
        V20221208 = 4000301,
        
        [Description("sửa text cho bộ lọc lịch sử cuốc Galtetix\nFix lỗi mở nhiều dialog bộ lọc cùng lúc\nnâng sfSyncfusion Core và picker từ 20.2.0.48 lên 20.3.0.59 để tránh lỗi ở SfDatePicker")]
        V20221213 = 4000302,
        
        [Description("thêm nhận diện giọng nói\ntìm kiếm điểm đến vietmap theo vị trí hiện tại")]
        V20221214 = 4000303,
        
        [Description("giảm thời gian nói tối thiểu xuống còn 5s khi tìm kiếm địa chỉ\nfix lỗi crash ở màn hình đánh giá chuyến đi")]
        V20221215 = 4000304,
        
        [Description("[GalteTix] Thêm nút \"Chính sách và điều khoản\" trên AppKH\nsửa nút gọi công ty ở màn hình ConfirmFragment\nthêm chức năng đặt hộ")]
        V20221219 = 4000305,
        
        [Description("đăng nhập:sửa lại JsonProperty cho api ValidateV2\nThêm label khi thanh toán bằng thẻ không khả dụng")]
        V20221223 = 4000306,
        
        [Description("lấy cấu hình đặt hộ của người dùng với api mới\nthêm icon chọn sđt từ danh bạ\nđổi màu icon bộ lọc ở trang lịch sử hoạt động khi bộ lọc khác mặc định\nThêm api đẩy version appkh lên server")]
        V20221227 = 4000307,
        
        [Description("Bỏ giao diện review khi đẩy lên chợ ios\nĐổi thông tin cuốc đặt hộ gửi lên server")]
        V20221230 = 4000310,
        
        [Description("sửa cấu hình Hãng Theta\nđổi font chữ cho danh sách địa chỉ khi tìm kiếm\nAutoComplete:đổi tên trường key=>search text\nchỉnh sửa giao diện đặt hộ\nthêm thông báo thẻ không đủ tiền khi đặt hộ+thanh toán qua thẻ\nSửa giao diện Jalbetor phù hợp với chức năng Galtetix\nSửa menu thanh toán theo giao diện thanh toán thẻ cũ (Hãng Iota)")]
        V20230104 = 4000312,

        [Description("Thêm quyền danh bạ cho đặt hộ Hãng Kappa\nThêm giao diện thông tin chi tiết công ty trên JALBETOR\n Sửa giao diện chọn hãng yêu thích theo thiết kế hãng")]
        V20230201 = 4000317,

        [Description("Thêm quyền danh bạ và sửa lỗi đặt hộ trên ios\n Thêm giao diện không xe về màn hình xác nhận cho ứng dụng đặt xe có màn hình xác nhận\n Sửa giao diện lịch sử JALBETOR hiện thị địa chỉ đón\n Thêm, Sửa mã giới thiệu")]
        V20230209 = 4000321,

        [Description("Tạo ứng dụng Hãng Epsilon mới trên iOS")]
        V20230302 = 4000331,

        /// <summary>
        /// The name ends in 4000332 but the value is 4000333, and no member holds 4000332; casts
        /// and comparisons use the value, so look members up by value, not by the digits in their
        /// names.
        /// </summary>
        [Description(" Thêm kiểm tra liên kết thẻ\n Thêm xưng danh mặc định cho Hãng Lambda\n Sửa lỗi crash\n Sửa tên ứng dụng JALBETOR -> JalbeTor")]
        V4000332 = 4000333,

        /// <summary>
        /// From here to the end, each member's name is V followed by its exact value.
        /// </summary>
        [Description("- Sửa lỗi hiện bàn phím")]
        V4000335 = 4000335,

        [Description("-Sửa tên ứng dụng JALBETOR -> JalbeTor -Set fontScale của app =1, không phụ thuộc vào fontscale của thiết bị")]
        V4000336 = 4000336,

        [Description("-Galtetix:Thêm chức năng chọn 3 điểm trên bản đồ\n Bỏ màn hình thanh toán trên JALBETOR\n Bỏ loại thẻ trong tài khoản")]
        V4000338 = 4000338,

        [Description("-Galtetix: Thêm màn hình ưu đãi và thông tin khuyến mãi\n Thêm tuyến đặt hộ\n Không xe thì không xóa thông tin đặt hộ")]
        V4000342 = 4000342,

        [Description("Thêm module quảng cáo")]
        V4000343 = 4000343,

        [Description("Galtetix:chuyển tab màn hình thông báo=> ưu đãi")]
        V4000344 = 4000344,

        /// <summary>
        /// Several notes from here on join their items without \n or any other separator, so code
        /// that splits the text by lines gets a single line.
        /// </summary>
        [Description("sửa thêm điểm thứ 2 cho hpgosửa 2 điểmchuyển jalbetor ko kế thừa galtetix nữasửa lại logo, lộ trình")]
        V4000345 = 4000345,

        [Description("ko reset thông tin đặt cuốc khi chưa hoàn thànhcập nhật khuyến mãisửa trạng thái gọi lại requestchuyển api đặt hộthêm trạng thái quay về, load dữ liệuthêm thông báo đặt hộ, không cho bỏ tick thanh toán thẻ với Izigofix bug đặt hộ Galtetix")]
        V4000346 = 4000346,

        [Description("sửa thông báo khi về home mới hiện thị dialog gọi điệnsửa load lại thông tinsửa vẽ lại đặt lộ trinhthêm phần lấy lộ trình khi đi từ điểm nổi bật")]
        V4000347 = 4000347,

        [Description(" sửa ko hiện thị danh sách danh bạfix bug popup ko xeHãng Kappa: khi back quay về trang confirmkhi đặt lịch và khi back: resetComment và resetOtherUser")]
        V4000348 = 4000348,

        [Description(" xóa thư viện quảng cáo appsflyerthay logo Hãng Mu")]
        V4000349 = 4000349,

        [Description("Kiểm tra lại chức năng đặt xe của Hãng Iota")]
        V4000350 = 4000350,

        [Description("jalbetor+Galtetix_Hiển thị điểm đến thứ 2 ở màn hình viewcar, màn hình hoàn thành")]
        V4000351 = 4000351,

        [Description("- Thêm giao diện mới cho Hãng Mu\n - Sửa lỗi và thêm thông tin cho JALBETOR")]
        V4000358 = 4000358,

        [Description("- Thêm tìm kiếm AutoComplete theo phương pháp mới\n - Sửa giao diện thẻ - Thêm thông tin khuyến mãi")]
        V4000429 = 4000429,

        [Description("- Sửa giao diện mới cho app Hãng Nu ")]
        V4000465 = 4000465,

        [Description("- Thêm giao diện thẻ Hãng Nu mới-Thêm giao diện xác nhận đặt cuốcThêm PTTT thẻ Hãng Nu")]
        V6503183 = 6503183,

        [Description("Nâng cấp giao diện mới cho Hãng Xi")]
        V200409260 = 200409260,

        /// <summary>
        /// The last member has the largest value, 200410293; a member appended after it needs a
        /// larger value, at most int's 2147483647, for order comparisons to keep working.
        /// </summary>
        [Description("Thêm mã hóa id")]
        V200410293 = 200410293
    }
}
