/*
 * Defines a list of numbered release markers. Each one is an enum member whose integer value
 * equals the digits in its name, and whose Description attribute holds a free-text note on what
 * that release changed. The System.ComponentModel import supplies DescriptionAttribute. That text
 * is metadata read through reflection and has no effect on the numbers. Every member sets its
 * value explicitly, so the order of declaration and the numeric order can differ. Code that ranks
 * releases has to compare the integer values and cannot rely on a member's position in the source.
 */
using System.ComponentModel;

namespace Shared.Business.VersionConfig
{
    /// <summary>
    /// The underlying type is the default int, so every value must stay at or below 2,147,483,647.
    /// The largest value here, 2024122001, is roughly 122 million below that limit. A number beyond
    /// the limit would fail to compile unless the enum declared a long base type.
    /// </summary>
    public enum VersionApi
    {
        /// <summary>
        /// This member is declared first but is not the smallest. Its value 2023010500 is greater
        /// than the next member's 2022112700. Enum.GetValues returns members ordered by value, so
        /// this entry comes after V2022112700 and every other member numbered below it.
        /// </summary>
        [Description("Lấy lại khoảng giá của loại xe tất cả khi áp khuyến mãi")]
        V2023010500 = 2023010500,
        /// <summary>
        /// This is the smallest value in the list. A check such as version &gt;=
        /// VersionApi.V2022112700 is therefore true for every member shown here.
        /// </summary>
        [Description("Bản đầu tiên")]
        V2022112700 = 2022112700,
        [Description("Sửa lỗi của Hãng Alpha: áp khuyến mại % không hợp lệ nhưng vẫn trả về % khuyến mại - issues.example/browse/PROJ-20332")]
        V2022112900 = 2022112900,
        [Description("Sửa lỗi của Hãng Beta: Phần đồng bộ xe sang altetra bị lỗi do IsLock là computed => không được set giá trị")]
        V2022121200 = 2022121200,
        [Description("Sửa lỗi của Hãng Beta: Phần đồng bộ cuốc sang altetra bị lỗi do CreatedDate đánh dấu [Field] nhưng chưa được set giá trị")]
        V2022121300 = 2022121300,
        [Description("Sửa lỗi gửi thời gian cuốc VNPay")]
        V2022122000 = 2022122000,
        /// <summary>
        /// The last two digits separate members that share the rest of the number, here 2022122000
        /// and 2022122001, and keep each value distinct. A new member that reused an existing
        /// number would be an alias: it would compare equal to the existing member, and ToString on
        /// that value could return either name.
        /// </summary>
        [Description("Thêm tên Phương thức thanh toán")]
        V2022122001 = 2022122001,
        [Description("Thêm VNPay tiền mặt trong DriverTripV9, cấu hình đặt hộ, đánh giá LX")]
        V2022122700 = 2022122700,
        [Description("Chỉ đường theo Bình Anh V2")]
        V2023011200 = 2023011200,
        [Description("Sửa lại phần lấy giờ của DriverTripV9 map với DriverTripV7, chuyển sang lấy luôn thời gian từ field FromTime thay vì lấy theo ngày của DriverTripSummary ")]
        V2023011800 = 2023011800,
        [Description("Thêm api danh sách công ty có sử dụng khuyến mại trên JALBETOR")]
        V2023012800 = 2023012800,
        [Description("ĐÀM ẢO")]
        V2023020800 = 2023020800,
        [Description("Sửa lại phần tính giá của loại xe Tất Cả khi đặt cuốc")]
        V2023020801 = 2023020801,
        [Description("SSửa lại lấy thời gian đầu ngày để lấy ra danh sách lịch sử cuốc thống kê")]
        V2023020900 = 2023020900,
        [Description("Lên ver RegisterV5 và CustLoginV3")]
        V2023022101 = 2023022101,
        [Description("Thêm api đăng ký lái xe CrudDriverInfo, thêm xe CrudVehicle và lấy loại xe GetCartype và CustLoginV3")]
        V2023022800 = 2023022800,
        [Description("Thêm phần kiểm tra khung thời gian làm việc theo ngày của CheckBeforeBookOrder")]
        V2023031400 = 2023031400,
        [Description("Sửa lại trạng thái thanh toán khi thanh toán bằng thẻ ở PaidByCard")]
        V2023040600 = 2023040600,
        [Description("Thêm phần lấy giá theo khung giờ, hiện đang comment trong CalPrice")]
        V2023041300 = 2023041300,
        [Description("Sửa lại phần trả về mã code khi sửa mã giới thiệu ở RegisterV5")]
        V2023041700 = 2023041700,
        [Description("Bảng giá theo vùng đi, đến")]
        V2023042400 = 2023042400,
        [Description("Thêm API test firebase")]
        V2023050600 = 2023050600,
        [Description("Tính giá cho taxi Hãng Delta")]
        V2023051600 = 2023051600,
        [Description("Fix các lỗi của hóa đơn điện tử Mifi")]
        V2023051900 = 2023051900,
        [Description("Gửi tin nhắn ZaloOA")]
        V2023052200 = 2023052200,
        [Description("Liên kết ví VNPay cho lái xe")]
        V2023052300 = 2023052300,
        [Description("Gửi thông tin tài khoản ví của lái xe sang VNPay để cộng tiền")]
        V2023060100 = 2023060100,
        [Description("thêm loại xác thực AuthenType vào trong thẻ và trả về ở GetCardDetailV2")]
        V2023061600 = 2023061600,
        [Description("ví tiền mặt: xem số dư ví, lịch sử")]
        V2023062700 = 2023062700,
        [Description("Thêm api GetHighlightLocation để lấy điểm nổi bật theo groupId")]
        V2023062701 = 2023062701,

        /// <summary>
        /// A blank line above a member has no effect on its value. Only the explicit number after
        /// the equals sign decides what the member compares to.
        /// </summary>
        [Description("Hoàn thiện phần ví tiền mặt, sửa lỗi về tính điểm lái xe bị lặp")]
        V2023070400 = 2023070400,
        [Description("Thêm phần thông báo theo lịch cài sẵn")]
        V2023072600 = 2023072600,
        [Description("Thêm api khởi tạo giao dịch VNPayPaymentInitMulti")]
        V2023072700 = 2023072700,
        [Description("Thêm api lấy toàn bộ công ty cho phần trạng thái và ngày đến hạn BAP")]
        V2023073100 = 2023073100,
        [Description("Thêm api trả về danh sách lộ trình DriverCalcPriceNewV3")]
        V2023080700 = 2023080700,
        [Description("Thêm api CardPaymentTypeNotify để bắn notify khi thay đổi hình thức thanh toán thẻ")]
        V2023081000 = 2023081000,
        [Description("Thêm api BaTaxiKmVehicle và BaTaxiRoute")]
        V2023082300 = 2023082300,
        [Description("Thêm api CustGetCardDetailV3 và UpdateDB")]
        V2023090500 = 2023090500,
        [Description("Build lại package, up các api GetAllBookOnline và GetHitMapDataDriver lên V2")]
        V2023091800 = 2023091800,
        [Description("Thêm api cập nhật công ty trên admin.portal.example")]
        V2023100900 = 2023100900,
        [Description("Bỏ qua dữ liệu hộp đen")]
        V2023101400 = 2023101400,
        [Description("Thêm api CustLoginOnSign")]
        V2023101900 = 2023101900,
        [Description("Thêm api ValidateCardDetailByOtpV2,CreateOtpCardV2,PaidByCardV2")]
        V2023102600 = 2023102600,
        [Description("Thêm api LoadCustTest")]
        V2023102601 = 2023102601,
        [Description("Thêm phần bắn thông báo cho quản lý khi thay đổi hình thức thanh toán của thẻ")]
        V2023110200 = 2023110200,

        /// <summary>
        /// Members are stored and compared as their integers. Renaming a member keeps its value but
        /// breaks any code, or any text parsed with Enum.Parse, that still uses the old name.
        /// Changing the number keeps the name but changes every comparison the member takes part
        /// in.
        /// </summary>
        [Description("Thêm api thêm sửa xóa điểm yêu thích")]
        V2023111400 = 2023111400,
        [Description("thêm api ReadFileAddDriverArticle để insert thông báo lái xe, thêm api BookOnHold, sửa link qr InitOnePayPayment")]
        V2023112300 = 2023112300,
        [Description("Điều chỉnh lịch sử tiền vnp, sửa khuyến mại")]
        V2023120500 = 2023120500,
        [Description("Thêm api GetTopCustDoneTrip và api ValidateAppCardForPayment")]
        V2023120900 = 2023120900,
        [Description("Thêm api CustGetCardDetailV4 và api ValidateCardToGift")]
        V2023121300 = 2023121300,
        [Description("Thêm api CustCardGiftMoney tặng tiền")]
        V2023121400 = 2023121400,
        [Description("Thêm api GetCardHistory lịch sử thẻ")]
        V2023122000 = 2023122000,
        [Description("thêm api insert lại bảng Report.TotalMinuteOnline, thêm api ChangeCardPin")]
        V2024020900 = 2024020900,
        [Description("Thêm api ReportTrips")]
        V2024022300 = 2024022300,
        [Description("Lưu danh sách xe trong sảnh bằng redis")]
        V2024022400 = 2024022400,
        [Description("thêm trường OriginalName ở FavoriteAddress")]
        V2024022700 = 2024022700,
        [Description("Thêm api SyncCardToAlteTra để đồng bộ dữ liệu thẻ và thêm phần đồng bộ trên CustomerCtrl")]
        V2024030400 = 2024030400,
        [Description("Thêm api GetArticleV3")]
        V2024030500 = 2024030500,
        [Description("Thêm api PaidByCard540 và ValidateCardDetailByOtp540")]
        V2024030600 = 2024030600,
        [Description("Điều chỉnh lịch sử cuốc Be sv hủy, đổi Api LoadApp5312 qua cấu trúc mới")]
        V2024031200 = 2024031200,
        [Description("Thêm danh sách AdminConfigApp khi load lần đầu, thêm api cập nhật danh sách CH ReloadAdminConfigApp")]
        V2024032100 = 2024032100,
        [Description("Api danh sách xe online cho giám sát quản trị, ")]
        V2024040200 = 2024040200,
        [Description("Cấu hình chuyển sang dùng dịch vụ bản đồ dự phòng")]
        V2024041900 = 2024041900,
        [Description("thêm phần lưu địa chỉ thanh toán ở PaidByCardV2,PaidByAppCard,PaidByCard,PaidByCard540")]
        V2024041901 = 2024041901,
        [Description("thêm FeeTypeName vào response của GetWalletHistoryV3, sửa lại nếu tiền KM lớn hơn tiền cuốc thì ko mất tiền thanh toán ở PaidByCard540")]
        V2024042600 = 2024042600,
        [Description("thêm trường Serial ở CompCardHistory để lưu seri khi tặng tiền")]
        V2024050200 = 2024050200,
        [Description("thêm api PayForCustomerTrip và QrScannerForPayment")]
        V2024050300 = 2024050300,
        [Description("Thêm api Logout lái xe chưa được gán xe cho Hãng Gamma")]
        V2024050400 = 2024050400,
        [Description("Lỗi reportTrip Hãng Gamma liên quan cuốc VNP")]
        V2024050600 = 2024050600,
        [Description("Chuyển sang hàm check group mới đến bắn thông báo khách hàng theo nhóm")]
        V2024050900 = 2024050900,
        [Description("thêm phần maphub vào LocationInfo")]
        V2024050901 = 2024050901,
        [Description("thêm phần xác thực tài khoản")]
        V2024051400 = 2024051400,
        [Description("thêm api GetCancelReason, sửa lại ValidateCardToGift validate theo UserName, CustCardGiftMoney validate theo Mobile")]
        V2024051600 = 2024051600,
        [Description("thêm số tiền trong lịch sử nhận tiền được tặng, thêm phần check null rồi mới cập nhật lại mật khẩu")]
        V2024051700 = 2024051700,
        [Description("Api đăng ký, validate thẻ, api xóa lái xe, gửi thông báo lái xe xung quanh")]
        V2024052000 = 2024052000,
        [Description("Sửa lại điều kiện check cuốc đã hoàn thành hay chưa, sửa lại điều kiện tính tiền cuốc để cộng tiền cho lái xe")]
        V2024052100 = 2024052100,
        [Description("Hoàn thiện luồng tạo thẻ, lưu lý do hủy từ KH, lẫn lộn loại xe đối tác Be + VNP")]
        V2024052200 = 2024052200,
        [Description("thêm phần lưu nguồn QRCode ở PaidByCard540")]
        V2024052201 = 2024052201,
        [Description("Thêm api GetCompanyData")]
        V2024052400 = 2024052400,
        [Description("Thêm phần trả về response theo ngôn ngữ truyền vào từ header, thêm phần update nguồn QR ở PayForCustomerTrip")]
        V2024052700 = 2024052700,
        [Description("Tách trạng thái khi destroyshift, liên kết thử chưa update lại tên KH ở tt thẻ")]
        V2024052900 = 2024052900,
        [Description("Thêm api CustGetCardDetailV5")]
        V2024060400 = 2024060400,
        [Description("Thêm api UploadImage")]
        V2024060600 = 2024060600,
        [Description("thêm trường ApiName để lưu tên api khi thanh toán")]
        V2024060601 = 2024060601,
        [Description("thêm phần thanh toán thẻ 1 lần")]
        V2024060700 = 2024060700,
        [Description("Thêm Api tạo cuốc cho lái xe thanh toán cuốc vãng lai")]
        V2024061001 = 2024061001,
        [Description("Thêm phần reload lại danh sách lại xe ở form DriverCtrl khi cập nhật ảnh lái xe")]
        V2024061300 = 2024061300,

        [Description("thêm field response cho GetCompanyData và DriverRegisterTaxi")]
        V2024061400 = 2024061400,
        [Description("thêm bảng Admin.Blacklist để kiểm tra nếu sđt tồn tại trong bảng thì sẽ không cho sử dụng KM")]
        V2024061700 = 2024061700,
        [Description("Sửa tạo cuốc thanh toán chỉ cho phép insert, không cho phép update")]
        V2024061900 = 2024061900,
        [Description("thêm field response cho ReportTrip")]
        V2024062000 = 2024062000,
        [Description("Cập nhật trạng thái nhận cuốc đối tác")]
        V2024062200 = 2024062200,
        [Description("thêm field response IsCardTypeShow cho các api liên quan")]
        V2024062400 = 2024062400,
        [Description("thêm đoạn check các thông báo đã tồn tại trong response hay chưa thì mới add vào để tránh bị lặp ở CustomerNews")]
        V2024062700 = 2024062700,
        [Description("thêm api ReloadCustConfig, Sửa lại hàm bắn SMS của VnptSms")]
        V2024062701 = 2024062701,
        [Description("thêm api GetCardHistoryV2, Sửa lại phần ngôn ngữ")]
        V2024062702 = 2024062702,
        /// <summary>
        /// This member is declared ahead of V2024070100 and V2024070110, although its value
        /// 2024070900 is larger than both. Ordering by value puts those two first.
        /// </summary>
        [Description("Sửa lại worker khóa xe thành woker tắt check theo gps xe")]
        V2024070900 = 2024070900,
        [Description("thêm api ReturnMoneyForDriverNullBelowAmount bù tiền cho lái xe có ví dưới null")]
        V2024070100 = 2024070100,
        [Description("Sửa Api ReportTrip: Validate hiện thị Qrcode trong chi tiết lịch sử lái xe")]
        V2024070110 = 2024070110,

        [Description("Kiểm tra km gọi api thay wcf, lưu vị trí app phục vụ tự động đề cử, đề cử BUTL, bug KM ở Hãng Gamma")]
        V2024071100 = 2024071100,

        [Description("Thêm api GetPaymentMethodV2, xử lý resouce theo hãng")]
        V2024071200 = 2024071200,

        [Description("Thêm field CreatedDate và UpdatedDate ở GetArticleByType")]
        V2024071300 = 2024071300,

        [Description("Thêm api CustLoginV4")]
        V2024071600 = 2024071600,

        [Description("Tạo mã KM ngay khi đăng ký")]
        V2024071601 = 2024071601,

        [Description("Thêm hàm SaveImageV2 dùng cho UploadImage")]
        V2024071700 = 2024071700,

        [Description("Thêm api GetAllFavAddressV2, thêm Version trong SyncDataV6")]
        V2024071710 = 2024071710,

        [Description("Thêm api OnlineHistoryV4")]
        V2024072000 = 2024072000,

        /// <summary>
        /// V2024080200 is declared before V2024073100 even though its number is larger. Where a new
        /// member is placed in this list therefore does not decide where it sorts.
        /// </summary>
        [Description("Thêm api CheckPriceAndSaleOffCodeV6")]
        V2024080200 = 2024080200,

        [Description("Thêm api ValidateCardByPayment và PaidAndCreateTripByCard")]
        V2024073100 = 2024073100,

        [Description("thêm field IsInternalCardOnly để  thêm điều kiện check km mới ở CheckPriceAndSaleOffCodeV5, sửa request để app gửi PTTT")]
        V2024080100 = 2024080100,

        [Description("Thay trường Name thành CustomName trong api GetAllFavAddressV2")]
        V2024080101 = 2024080101,

        /// <summary>
        /// This member carries the same description text as V2024080200 but is a separate member
        /// with value 2024080201. The two are not equal, and code that matches on the description
        /// text alone cannot tell them apart.
        /// </summary>
        [Description("Thêm api CheckPriceAndSaleOffCodeV6")]
        V2024080201 = 2024080201,

        [Description("Cấu hình ngôn ngữ cho enum PTTT")]
        V2024080500 = 2024080500,

        [Description("Thêm Api: GenerateQrForCustomerScan")]
        V2024080600 = 2024080600,

        [Description("Thêm Api: PaidAndCreateTripByCustomer")]
        V2024080700 = 2024080700,

        [Description("Sửa lỗi thanh toán Hãng Delta")]
        V2024080701 = 2024080701,

        [Description("Thêm Api: CustGetCardDetailV6")]
        V2024080800 = 2024080800,

        [Description("Thêm Api:  GetFeedbackMenuV3")]
        V2024080900 = 2024080900,

        [Description("Thêm api: CustGetCardDetailV6")]
        V2024081500 = 2024081500,

        [Description("sửa api: GetPaymentMethodV2 theo đa ngôn ngữ")]
        V2024081601 = 2024081601,

        [Description("Thêm màu sắc và text hạng thẻ theo ngôn ngữ CustGetCardDetailV6")]
        V2024081900 = 2024081900,

        [Description("Xử lý lỗi khi app cũ thanh toán QrCode mới PayForCustomerTrip")]
        V2024082000 = 2024082000,

        /// <summary>
        /// This description repeats the one on V2024080900. The two members differ only in their
        /// names and values, so the note does not identify a single member.
        /// </summary>
        [Description("Thêm Api:  GetFeedbackMenuV3")]
        V2024082100 = 2024082100,

        [Description("Thêm Api:  DriverFeedbackV4: thêm tiền tip")]
        V2024082200 = 2024082200,


        [Description("Thêm api GetFeedbackMenuV3")]
        V2024082801 = 2024082801,

        [Description("Thêm api GetFeedbackMenuV3, GetPaymentMethodV3")]
        V2024082900 = 2024082900,

        [Description("Sửa lại api GetFeedbackMenuV3, GetFeedbackMenuV2")]
        V2024090500 = 2024090500,

        [Description("Thêm api: ValidateCardToGiftCust, PayCardToGiftCust")]
        V2024091000 = 2024091000,

        [Description("Sửa api lấy thông tin thẻ CustGetCardDetailV6")]
        V2024102300 = 2024102300,

        [Description("Sửa phần mã hóa dữ liệu api: GetConfigParamV2")]
        V2024102401 = 2024102401,

        [Description("Thêm api RegisterV6Controller")]
        V2024102800 = 2024102800,

        [Description("GetCountSaleOffCode: thêm api")]
        V2024110100 = 2024110100,

        [Description("CustGetCardDetailV7: thêm api")]
        V2024110400 = 2024110400,

        [Description("Kiểm tra số dư trong ví: ValidateBalanceCard")]
        V2024111900 = 2024111900,

        [Description("Thêm Api GetConfigParams")]
        V2024121102 = 2024121102,

        /// <summary>
        /// This member is declared last and also has the largest value, 2024122001. Casting an
        /// arbitrary int such as 2024122002 to VersionApi still succeeds without error, so
        /// Enum.IsDefined is needed to confirm that a number names one of these members.
        /// </summary>
        [Description("Thêm api: CustGetTopUpCard")]
        V2024122001 = 2024122001,

    }
}
