using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Reader
{
    /// <summary>
    /// [Recv] 2108 Kết quả relogin: trạng thái chuyến đang chạy
    /// </summary>
    public class AckReloginMessage2108
    {
        [PropertyIndex]
        public bool Success { get; set; }

        /// <summary>
        /// SessionKey khi thành công; khi thất bại là lý do (UTF8, vd "WrongPass")
        /// </summary>
        [PropertyIndex(Index = 1, TypeCode = System.TypeCode.Int16)]
        public byte[] SessionKey { get; set; }

        /// <summary>
        /// String, JSON <see cref="ReloginModel"/>
        /// </summary>
        [PropertyIndex(Index = 2, TypeCode = System.TypeCode.Int32)]
        public string TripInfo { get; set; }

        public ReloginModel Parse()
        {
            return (string.IsNullOrWhiteSpace(TripInfo) ? null : JsonConvert.DeserializeObject<ReloginModel>(TripInfo)) ?? new ReloginModel();
        }
    }

    /// <summary>
    /// Trạng thái chuyến khi relogin
    /// </summary>
    public class ReloginModel
    {
        [JsonProperty("BookId")]
        public string BookId { get; set; }

        /// <summary>
        /// Bước của chuyến (TripStep)
        /// </summary>
        [JsonProperty("TripStep")]
        public int TripStep { get; set; }

        /// <summary>
        /// Bước con: 5 mời khách, 6 đã đón khách; khi chuyến lỗi là <see cref="SubStep"/>
        /// </summary>
        [JsonProperty("SubStep")]
        public int SubStep { get; set; }

        [JsonProperty("OdList")]
        public List<OperatorDispatchingMessage2116> OdList { get; set; }

        [JsonProperty("CarInfo")]
        public ReLoginCarsInfo CarInfo { get; set; }

        [JsonProperty("DoneInfo")]
        public DoneInfo DoneInfo { get; set; }

        [JsonProperty("CancelInfo")]
        public CancelInfo CancelInfo { get; set; }

        public bool IsHasCarInfo()
        {
            return CarInfo != null && CarInfo.HasCar && CarInfo.InfoMessages != null && CarInfo.InfoMessages.Count > 0;
        }
    }

    public class ReLoginCarsInfo : ICarsInfoMessage
    {
        [JsonProperty("HasCar")]
        public bool HasCar { get; set; }

        [JsonProperty("InfoMessages")]
        public List<CarInfoModel> InfoMessages { get; set; }
    }

    public class CancelInfo
    {
        [JsonProperty("Retryable")]
        public bool Retryable { get; set; }

        [JsonProperty("Message")]
        public string Message { get; set; }
    }

    /// <summary>
    /// Lý do chuyến không thành (CancelType của 2151, SubStep của relogin)
    /// </summary>
    public enum SubStep : byte
    {
        NONE = 0,
        NOT_CAR = 1,
        DRIVER_MISSED = 2,
        NOT_RESPONSE = 3,
        OTHER_DISPATCHING = 4,
    }
}
