/*
 * A contract for messages that carry the booking identifier of a trip.
 */
namespace Shared.Connect.Tcp
{
    public interface IMessageOfTrip
    {
        string BookId { get; set; }
    }
}
