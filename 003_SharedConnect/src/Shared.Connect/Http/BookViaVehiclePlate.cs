/*
 * Wraps one string, IgnoreDriverList, tagged PropertyIndex 0. Its only constructor sets the
 * string, so the class has no parameterless constructor.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class BookViaVehiclePlate
    {
        public BookViaVehiclePlate(string ignoreDriverList)
        {
            IgnoreDriverList = ignoreDriverList;
        }

        [PropertyIndex(Index = 0)]
        public string IgnoreDriverList { get; set; }
    }
}
