/*
 * RegionArea is a Landmark with a route list and a company. Its copy constructor copies the
 * Landmark fields one by one, leaves Routes as a fresh empty list, and leaves Company unset.
 */
using System.Collections.Generic;
using Shared.Business.Storage.Bo;

namespace Shared.Business.Models
{
    public class RegionArea : Landmark
    {
        public RegionArea()
        {
        }

        public RegionArea(Landmark landmark)
        {
            // A null landmark gives a blank region.
            if (landmark == null) return;
            Id = landmark.Id;
            CreateDate = landmark.CreateDate;
            UpdateDate = landmark.UpdateDate;
            LandmarkId = landmark.LandmarkId;
            Polygon = landmark.Polygon;
            CoordinatePolys = landmark.CoordinatePolys;
            AddressSource = landmark.AddressSource;
            AverageSpeed = landmark.AverageSpeed;
            DistanceMultiplier = landmark.DistanceMultiplier;
            AdditionTime = landmark.AdditionTime;
            SubType = landmark.SubType;
            LandmarkOption = landmark.LandmarkOption;
        }

        public List<Route> Routes { get; set; } = new List<Route>();

        public Company Company { get; set; }
    }
}
