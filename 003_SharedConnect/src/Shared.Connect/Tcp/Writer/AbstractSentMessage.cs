using System;
using SerializeByte = Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Writer
{
    public abstract class AbstractSentMessage : AbstractMessage
    {
        public const int MessageTimeout = 20;
        public const int MinTimeout = 10;
        public const int RetryTimeout = 5;

        /// <summary>
        ///     Kiểm tra đã nhẫn được ít nhất một gói tin phản hồi chưa.
        ///     <para> sử dụng cho các Message cần retry</para>
        /// </summary>
        public bool IsHasRecvMessage { get; set; }

        /// <summary>
        ///     Loại timeout dựa theo callback
        ///     <para>Nếu là RecvFail thì phải xủ lý retry  </para>
        /// </summary>
        public virtual Constant.TimeoutType TimeoutType { get; set; }

        /// <summary>
        ///     Thời gian timeout, mặc định là 10s
        /// </summary>
        public virtual int Timeout { get; set; } = MinTimeout;

        public virtual int GetTimeout()
        {
            return MinTimeout;
        }

        /// <summary>
        ///     Message nhận về có liên quan đến message này
        /// </summary>
        /// <returns></returns>
        public virtual BaMessageType GetReceivedMessageType()
        {
            return BaMessageType.Unknown;
        }

        public virtual int GetRetryTime()
        {
            return RetryTimeout;
        }

        [Newtonsoft.Json.JsonIgnore]
        public Action<AbstractSentMessage> TimeoutCallback { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        public Func<bool> CancelRetryListener { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        public Action<AbstractSentMessage> FinishRetryListener { get; set; }

        public void RemoveTimeoutCallBack()
        {
            TimeoutCallback = null;
            TimeoutType = Constant.TimeoutType.None;
        }

        [Newtonsoft.Json.JsonIgnore]
        public Action<Constant.CallbackType, BaMessage> Callback { get; set; }

        public void RemoveAllCallBackObject()
        {
            RemoveTimeoutCallBack();
            Callback = null;
            CancelRetryListener = null;
            FinishRetryListener = null;
        }
    }

    /// <inheritdoc />
    /// <summary>
    /// [Sent] Gửi xác nhận đồng ý chuyến được về cho TMS 1218
    /// </summary>
    public class AckOrderTripInfo1218 : AbstractSentMessage
    {
        public override BaMessageType GetMessageType()
        {
            return BaMessageType.AckOrderTripInfo;
        }
    }

    /// <summary>
    /// Gửi tin nhắn xác định đã hoặc chưa ấn nút bắt được xe lên server1203
    /// </summary>
    public class CatchCarMessage1203 : AbstractSentMessage
    {
        public const int CatchedCar = 0;
        public const int NotCatchedCar = 1;
        public const int CancelCatchedCar = 2;

        [SerializeByte.PropertyIndex]
        public byte State { get; set; }

        public CatchCarMessage1203 UpdateState(int state)
        {
            State = (byte)(state & 0xff);
            return this;
        }

        public override BaMessageType GetMessageType()
        {
            return BaMessageType.CatchedCar;
        }
    }

    /// <inheritdoc />
    /// <summary>
    /// Gửi bản tin hủy chuyến.
    /// </summary>
    public class ClientCancelMessage1251 : AbstractSentMessage, IMessageOfTrip
    {
        public const int UserCancel = 1;
        public const int TimeoutCancel = 2;

        public ClientCancelMessage1251(int state)
        {
            State = (byte)(state & 0xff);
        }

        /// <summary>
        /// Lý do hủy.
        /// </summary>
        [SerializeByte.PropertyIndex]
        public byte State { get; set; }

        /// <summary>
        ///  Mã chuyến với khách hàng đặt
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 1)]
        public string BookId { get; set; }

        /// <summary>
        /// Lý do hủy chuyến nhập tay
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 2)]
        public string Msg { get; set; }

        /// <summary>
        /// JsonObject {"ReasonId":5,"ReasonDes":"mua giùm cháu đồ ăn"}. Có thể truyền null
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 3)]
        public string PropertyExtension { get; set; }

        public override BaMessageType GetMessageType()
        {
            return BaMessageType.ClientCancel;
        }
    }

    /// <summary>
    /// PropertyExtension khi lý do hủy là mua giúp cháu đồ ăn
    /// </summary>
    public class ClientCancelPropertyExtension
    {
        [Newtonsoft.Json.JsonProperty("ReasonId")]
        public int ReasonId { get; set; }

        [Newtonsoft.Json.JsonProperty("ReasonDes")]
        public string ReasonDes { get; set; }
    }

    /// <inheritdoc />
    /// <summary>
    /// [Sent] 1254  Gửi tin nhắn lỡ cuốc của tài xế lên server
    /// </summary>
    public class DriverMissedMessage1254 : AbstractSentMessage
    {
        public override BaMessageType GetMessageType()
        {
            return BaMessageType.DriverMissed;
        }
    }

    /// <summary>
    /// [Sent] tin nhắn lấy giá cước 
    /// </summary>
    public class InitBookMessage1209 : AbstractSentMessage
    {
        /// <summary>
        /// int, ID hãng taxi mà lái xe chọn.
        /// </summary>
        [SerializeByte.PropertyIndex]
        public int CompanyKey { get; set; }

        /// <summary>
        /// long, thời gian bắt cuốc.
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 1)]
        public long CaughtTime { get; set; }

        /// <summary>
        /// byte[],  byte[] TThông tin điểm đi, byte[2] lat (float), byte[2] lng (float), byte[N] diaChi(UTF8 of String).
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 2)]
        public InitBookAddress FromAddress { get; set; }

        /// <summary>
        /// byte[], Thông tin điểm đến byte[2] lat (float), byte[2] lng (float), byte[N] diaChi(UTF8 of String).
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 3)]
        public InitBookAddress ToAddress { get; set; }

        /// <summary>
        /// float, Vĩ độ, lấy từ thiết bị GPS.
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 4)]
        public float Lat { get; set; }

        /// <summary>
        /// float, Kinh độ, lấy từ thiết bị GPS.
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 5)]
        public float Lng { get; set; }

        /// <summary>
        /// string, Số điện thoại hiện tại của lái xe.
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 6)]
        public string Phone { get; set; }

        /// <summary>
        /// bye, Số lượng xe yêu cầu (ghép khách)
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 7)]
        public byte CountCar { get; set; }

        /// <summary>
        /// int,Loại phương tiện yêu cầu
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 8)]
        public int CarType { get; set; }

        /// <summary>
        ///  byte,0 Thông thường, 1 Đường Cao tốc 
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 9)]
        public byte RouteType { get; set; }

        /// <summary>
        /// byte,Loại ưu tiên tìm kiếm trong giao dịch. 0: ưu tiên giá, 1: ưu tiên khoảng cách (Để sử dụng cho khách hàng có tính năng chỉ định hãng)
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 10)]
        public byte Priority { get; set; }

        /// <summary>
        /// boolean, Có cuộc gọi cùng khách hàng hay không.
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 11)]
        public bool IsReceivedCall { get; set; }


        /// <summary>
        /// String, Comment
        /// nullable
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 12)]
        public string Comment { get; set; }

        /// <summary>
        /// Promotion Code, đơn vị tổ chức chương trình khuyến mại có thể yêu cầu theo Phone và Promotion Code
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 13)]
        public string Promotion { get; set; }

        /// <summary>
        /// Đăng ký phương tiện sử dụng cho chuyến
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 14)]
        public System.Collections.Generic.List<string> VehiclePlates { get; set; }

        /// <summary>
        /// Id tuyến đường cố định
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 15)]
        public int RouteId { get; set; }

        /// <summary>
        /// int, Loại điều kiện tìm kiếm {0: Tìm có ưu tiên, 1: Tìm hãng giới hạn, 2: Tìm sử dụng tiền thưởng chuyến, 3: Tìm sử dụng tiền Marketing, 4: Tìm theo giá sân bay, 5:Xe qua đêm mã được yêu cầu, 6:Lịch sử TF của phương tiện, 7: Nguồn duyệt chuyến FULL (có tính tiền thưởng và tiền marketting), 9:Tìm hãng ưu tiên}
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 16)]
        public byte SearchOption { get; set; }

        /// <summary>
        /// List&lt;int&gt;,  Mảng mã hãng taxi SEARCH_TYPE = 0 TMS sẽ tìm kiếm hãng được ưu tiên. SEARCH_TYPE = 1 TMS sẽ trình tự tìm kiếm, ưu tiên theo thứ tự hãng trong mảng đã truyền vào. Danh sách hãng cao nhất là 10 hãng, nếu truyền vào với độ dài lớn danh sách sẽ bị lược bỏ. SEARCH_TYPE = 9 TMS sẽ tìm kiếm hãng được ưu tiên nhưng có thêm các đặc quyền được lợi lớn nhất . Danh sách hãng cao nhất là 10 hãng, nếu truyền vào với độ dài lớn danh sách sẽ bị lược bỏ.
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 17)]
        public System.Collections.Generic.List<int> FavComp { get; set; }

        /// <summary>
        /// List&lt;int&gt;, Mảng mã hãng taxi sẽ bị chống chỉ định tìm kiếm
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 18)]
        public System.Collections.Generic.List<int> BlockComp { get; set; }

        /// <summary>
        /// String, Mã chuyến gốc, Cần truyền vào khi tính giá cho chuyến Cộng nối chuyến (cần phải khách mời cuốc sau khi khách đã thanh toán chuyến trước).
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 19)]
        public string OldBookId { get; set; }

        /// <summary>
        /// float, Khoảng cách giữa maker 1 và maker 2 trên bản đồ, Note: tính bằng km.
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 20)]
        public float Distance { get; set; }

        /// <summary>
        /// byte, Loại giao dịch (chỉ có hai loại: 1 là xelehere, 2 là chuyến đặt hàng).
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 21)]
        public byte BookTripType { get; set; }

        /// <summary>
        /// List&lt;VehicleWithPrice&gt;, Giá cước theo loại xe
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 22)]
        public System.Collections.Generic.List<Shared.Connect.Model.VehicleWithPrice> ChildPrices { get; set; }

        /// <summary>
        /// byte[], Thông tin điểm đến 2 của khách byte[2] lat (float), byte[2] lng (float), byte[N] diaChi(UTF8 of String).
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 23)]
        public InitBookAddress ToAddress2 { get; set; }

        /// <summary>
        /// boolean, Là yêu cầu đặt cho người thứ 3.
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 24)]
        public bool IsOrderTrip { get; set; }

        /// <summary>
        /// object, Thông tin đặt hàng chỉ áp dụng với Kiểu Giao dịch là 2, Nếu Kiểu Giao dịch là một thì ko truyền trường này.
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 25)]
        public NewOrderTrip NewOrderTrip { get; set; }

        /// <summary>
        /// List&lt;VehiclePriceV3&gt;, Thông tin giá cước chi tiết theo các mức giá, điều kiện khuyến mại
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 26)]
        public System.Collections.Generic.List<VehiclePriceV3> ChildPricesV3 { get; set; }

        /// <summary>
        /// List&lt;string&gt;,    Danh sách phương tiện yêu cầu (Yêu cầu chỉ định cụ thể biển đăng ký xe). Nếu trường này null, thì sẽ sử dụng trường VehiclePlates
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 27)]
        public System.Collections.Generic.List<string> RequiredPlates { get; set; }

        /// <summary>
        /// List&lt;int&gt;, Danh sách tiện ích
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 28)]
        public System.Collections.Generic.List<int> Utilities { get; set; }

        /// <summary>
        /// List&lt;InitBookUtilitiesV2&gt;, Danh sách tiện ích V2
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 29)]
        public System.Collections.Generic.List<InitBookUtilitiesV2> UtilitiesV2 { get; set; }

        /// <summary>
        /// InitBookOtherUser, Thông tin người dùng khác
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 30)]
        public InitBookOtherUser OtherUser { get; set; }

        /// <summary>
        /// List&lt;InitPriceIncreaseItem&gt;, Danh sách thông tin tăng giảm giá cước
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 31)]
        public System.Collections.Generic.List<InitPriceIncreaseItem> IncreaseItems { get; set; }

        /// <summary>
        /// String, JSON string, Tham số Option 
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 32)]
        public string JsonOption { get; set; }

        public override BaMessageType GetMessageType()
        {
            return BaMessageType.InitBook;
        }
    }

    /// <summary>
    /// NewOrderTrip attribute class
    /// </summary>
    public class NewOrderTrip
    {
        /// <summary>
        /// int
        /// </summary>
        [SerializeByte.PropertyIndex]
        public int GoodsPrice { get; set; }

        /// <summary>
        /// string
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 1)]
        public string ToName { get; set; }

        /// <summary>
        /// string
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 2)]
        public string ToPhone { get; set; }

        /// <summary>
        /// int
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 3)]
        public int GoodsTypeId { get; set; }

        /// <summary>
        /// int
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 4)]
        public int WeightId { get; set; }

        /// <summary>
        /// string
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 5)]
        public string GoodsNote { get; set; }

        /// <summary>
        /// int
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 6)]
        public int PaymentGroupType { get; set; }

        /// <summary>
        /// int
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 7)]
        public int DebtMoney { get; set; }

        /// <summary>
        /// int
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 8)]
        public int PaymentMethod { get; set; }

        /// <summary>
        /// string
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 9)]
        public string PaymentMethodName { get; set; }

        /// <summary>
        /// string
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 10)]
        public string WeightName { get; set; }

        /// <summary>
        /// string
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 11)]
        public string GoodsTypeName { get; set; }

        /// <summary>
        /// string
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 12)]
        public string ApartmentNumber { get; set; }


        [SerializeByte.PropertyIndex(Index = 13)]
        public int ServiceId { get; set; }

        [SerializeByte.PropertyIndex(Index = 14)]
        public string ServiceName { get; set; }

        [SerializeByte.PropertyIndex(Index = 15)]
        public int ServiceValue { get; set; }

        [SerializeByte.PropertyIndex(Index = 16)]
        public int DebtMoneyFee { get; set; }

        /// <summary>
        /// double
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 17)]
        public double WeightValue { get; set; }

        /// <summary>
        /// string
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 18)]
        public string OrderOption { get; set; }
    }

    public class VehiclePriceV3
    {
        /// <summary>
        /// int
        /// </summary>
        [SerializeByte.PropertyIndex]
        public int CarType { get; set; }

        /// <summary>
        /// int
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 1)]
        public int Price { get; set; }

        /// <summary>
        /// byte
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 2)]
        public byte PriceType { get; set; }

        /// <summary>
        /// int
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 3)]
        public int DriverPrice { get; set; }


        [SerializeByte.PropertyIndex(Index = 4)]
        public byte PromoteFormat { get; set; }

        [SerializeByte.PropertyIndex(Index = 5)]
        public int MoneySale { get; set; }

        [SerializeByte.PropertyIndex(Index = 6)]
        public int PercentSaleOff { get; set; }
    }

    /// <summary>
    /// InitBookUtilitiesV2 attribute class
    /// </summary>
    public class InitBookUtilitiesV2
    {
        /// <summary>
        /// int
        /// </summary>
        [SerializeByte.PropertyIndex]
        public int Id { get; set; }

        /// <summary>
        /// double
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 1)]
        public double UtilityPrice { get; set; }

        /// <summary>
        /// int
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 2)]
        public int CompanyId { get; set; }

        /// <summary>
        /// double
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 3)]
        public double TotalPrice { get; set; }

        /// <summary>
        /// double
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 4)]
        public double Amount { get; set; }

        /// <summary>
        /// string
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 5)]
        public string Option { get; set; }
    }

    /// <summary>
    /// InitBookOtherUser attribute class
    /// </summary>
    public class InitBookOtherUser
    {
        /// <summary>
        /// boolean
        /// </summary>
        [SerializeByte.PropertyIndex]
        public bool IsEnable { get; set; }

        /// <summary>
        /// boolean
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 1)]
        public bool IsPay { get; set; }

        /// <summary>
        /// string
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 2)]
        public string Phone { get; set; }

        /// <summary>
        /// string
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 3)]
        public string Name { get; set; }

        /// <summary>
        /// string
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 4)]
        public string CardIssuerName { get; set; }

        /// <summary>
        /// string
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 5)]
        public string NoteJson { get; set; }
    }

    /// <summary>
    /// InitPriceIncreaseItem attribute class
    /// </summary>
    public class InitPriceIncreaseItem
    {
        /// <summary>
        /// int
        /// </summary>
        [SerializeByte.PropertyIndex]
        public int CarType { get; set; }

        /// <summary>
        /// int
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 1)]
        public int IncreaseGroup { get; set; }

        /// <summary>
        /// int
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 2)]
        public int IncreaseType { get; set; }

        /// <summary>
        /// double
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 3)]
        public double IncreasePercent { get; set; }

        /// <summary>
        /// int
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 4)]
        public int IncreaseMoney { get; set; }

        /// <summary>
        /// string
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 5)]
        public string Option { get; set; }
    }

    /// <summary>
    /// InitBookAddress attribute class
    /// </summary>
    public class InitBookAddress
    {
        /// <summary>
        /// float
        /// </summary>
        [SerializeByte.PropertyIndex]
        public float Lat { get; set; }

        /// <summary>
        /// float
        /// </summary>
        [SerializeByte.PropertyIndex(Index = 1)]
        public float Lng { get; set; }
        [SerializeByte.PropertyIndex(Index = 2)]
        public string FormattedAddress { get; set; }
        [SerializeByte.PropertyIndex(Index = 3)]
        public string Name { get; set; }
    }

    public class InitBookJson
    {
        /// <summary>
        /// string, Mã định danh cuộc gọi từ ứng dụng, độ dài tối đa 36 ký tự
        /// </summary>
        [Newtonsoft.Json.JsonProperty("RqId")]
        public string RqId { get; set; }
    }
}
