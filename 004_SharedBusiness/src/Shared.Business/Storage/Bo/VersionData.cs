/*
 * Holds one integer version per kind of stored data, such as companies, vehicle types, prices,
 * landmarks, routes and settings, under a single Id. OldRateNote is kept beside RateNote.
 */
using SQLite;

namespace Shared.Business.Storage.Bo
{
    public class VersionData
    {
        public int Id { get; set; }
        public int Company { get; set; }
        public int VehicleType { get; set; }
        public int FeedbackType { get; set; }
        public int Price { get; set; }
        public int Landmark { get; set; }
        public int Route { get; set; }
        public int RouteVehicle { get; set; }
        public int Setting { get; set; }
        public int RateNote { get; set; }
        public int OldRateNote { get; set; }
        public int HighLight { get; set; }
    }
}
