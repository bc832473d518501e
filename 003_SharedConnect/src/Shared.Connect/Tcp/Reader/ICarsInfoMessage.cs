/*
 * A contract for messages that report whether a car exists and list the car info models.
 */
using System.Collections.Generic;

namespace Shared.Connect.Tcp.Reader
{
    public interface ICarsInfoMessage
    {
        bool HasCar { get; set; }

        List<CarInfoModel> InfoMessages { get; set; }
    }
}
