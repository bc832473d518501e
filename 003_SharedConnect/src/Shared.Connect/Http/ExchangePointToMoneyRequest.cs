using System;
using Shared.Connect.ApiCore;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    //Description: Nâng cấp bộ  API đổi điểm thưởng sang tiền
    
    public class ExchangePointToMoneyRequest
    {
        [PropertyIndex(Index = 0)] //TK Giao hàng
        public string PhoneNumber { get; set; }

        [PropertyIndex(Index = 1)] //điểm cần đổi
        public int ExchangePoint { get; set; }
        [PropertyIndex(Index = 2)] //tiền cần đổi
        public int ExchangeMoney { get; set; }
    }

    public class ExchangePointToMoneyResponse
    {
        [PropertyIndex(Index = 0)] //Trả về trạng thái xử lý
        public ExchangeStatus Status { get; set; }

        [PropertyIndex(Index = 1)] //Trả ra số điểm thưởng của KH
        public int NewReward { get; set; }

        [PropertyIndex(Index = 2)] //Trả ra số tiền hiện tại cua KH
        public int NewMoney { get; set; }

        [PropertyIndex(Index = 3)]
        public string  Message { get; set; }
    }

}
