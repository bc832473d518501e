namespace Shared.Business.Storage.Constant
{
    public enum ParameterStoreKey
    {
        None = 0,
        UpdateSenderFee = 1,            //Cập nhật thông tin sau khi đã có thông tin giá tiền từ fragment Ticket manager
        FragmentBookingView = 2,        //Dùng cho fragment đặt xe
        OldOrder = 3,

        BackRouteAdvertisePopup = 10,   //Đi từ trang quảng cáo ra
        ReLoadPriceAndSaleOff = 11,     //Đi từ trang quảng cáo ra
        NoCarPopupCallPhone = 12,       //Xử lí khi gọi khi popup báo không xe hiện thị tổng đài
    }
}
