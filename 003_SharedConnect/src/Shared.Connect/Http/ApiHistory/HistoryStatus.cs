namespace Shared.Connect.Http.ApiHistory
{
    public enum HistoryStatus
    {
        /// <summary>
        /// Unknown = 0: Trạng thái mặc định/không rõ.
        /// </summary>
        Unknown,

        /// <summary>
        /// Success = 1: Trạng thái thành công.
        /// </summary>
        Success,

        /// <summary>
        /// Fail = 2: Trạng thái thất bại.
        /// </summary>
        Fail,

        Failed = Fail,
        CreateOk = Success,
        Successful = Success,
        Cancelled = Fail,
    }
}
