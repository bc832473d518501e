using System.Collections.Generic;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class BookingFeedbackResponse
    {
        //2	Chưa đăng nhập
        //6	Mã đặt xe không chính xác hoặc bạn không được đánh giá
        //7	Cuốc xe này đã được đánh giá
        //1	Đánh giá thành công
        //5	Không tìm thấy tài xế
        //0	Đánh giá thất bại

        [PropertyIndex(Index = 0)]
        public List<byte> BookingFeedback { get; set; }
    }

    public abstract class FileUpload
    {
        [PropertyIndex(Index = 0, TypeCode = System.TypeCode.Int32)]
        public byte[] ByteImages { get; set; }

        public FileUpload(byte[] byteImages)
        {
            ByteImages = byteImages;
        }

    }
}
