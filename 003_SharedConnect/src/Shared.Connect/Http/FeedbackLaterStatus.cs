namespace Shared.Connect.Http
{
    public enum FeedbackLaterStatus
    {
        Fail,
        /// <summary>
        /// thanh cong
        /// </summary>
        Success,
        /// <summary>
        /// da danh gia tiep
        /// </summary>
        Late,
        /// <summary>
        /// Hoa don khong ton tai
        /// </summary>
        BookNotExists,
        /// <summary>
        /// trung tin
        /// </summary>
        Duplicate,
        /// <summary>
        /// Có lỗi xảy ra
        /// </summary>
        Exception,
    }
}
