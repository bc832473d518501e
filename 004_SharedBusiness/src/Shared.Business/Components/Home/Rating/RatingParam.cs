/*
 * Holds one settable ActiveBookedStore reference, passed around as a parameter object.
 */
using Shared.Business.Storage;

namespace Shared.Business.Components.Home.Rating
{
    public class RatingParam
    {
        public ActiveBookedStore ActiveBooked { get; set; }
    }
}
