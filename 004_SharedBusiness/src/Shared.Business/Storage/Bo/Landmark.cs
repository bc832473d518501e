/*
 * Stores a landmark area as a local IRealmEntity record with its shape, travel values (average
 * speed, distance multiplier, added time) and an option object whose GeoType is read from JSON.
 */
using System;
using System.Collections.Generic;
using Shared.Connect.Http.Sync.Model.Geographics;
using Shared.Data.Interface;
using Xamarin.Essentials;
using Xamarin.Forms.GoogleMaps;
using Position = Xamarin.Forms.GoogleMaps.Position;

namespace Shared.Business.Storage.Bo
{
	public class Landmark : IRealmEntity
	{ 
		public int Id { get; set; }
		public DateTimeOffset? CreateDate { get; set; }
		public DateTimeOffset? UpdateDate { get; set; }
		public int LandmarkId { get; set; }
		public string Polygon { get; set; }
        /// <summary>
        /// Polygon is stored text and CoordinatePolys holds map positions; nothing here converts
        /// one into the other, so each must be filled separately.
        /// </summary>
        public List<Position> CoordinatePolys { get; set; }
        public int AddressSource { get; set; }
		public int AverageSpeed { get; set; }
		public float DistanceMultiplier { get; set; }
		public int AdditionTime { get; set; }
		public int SubType { get; set; }
        public LandmarkOption LandmarkOption { get; set; }
	}

    public class LandmarkOption
    {
        [Newtonsoft.Json.JsonProperty("GeoType")]
        public GeographicType GeoType { get; set; }
    }
}
