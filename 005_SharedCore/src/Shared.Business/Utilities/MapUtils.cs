/*
 * Provides map geometry helpers on Position values: a closeness test with a tolerance in degrees,
 * a decoder from encoded polyline text to positions, and a point-in-polygon test. PolylineDecode
 * reads each number with NextValue, which moves a shared index forward through the string.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.Utilities
{
    public static partial class MapUtils
    {
        /// <summary>Whether two points are the same place, within the given difference of degrees.</summary>
        public static bool IsBetweenLatLng(double lat1, double lng1, double lat2, double lng2, float delta = 0.0002F)
        {
            // Both differences must be strictly below delta: with the default 0.0002, latitudes
            // 10.0000 and 10.0001 match, but 10.0000 and 10.0005 do not.
            return Math.Abs(lat1 - lat2) < delta && Math.Abs(lng1 - lng2) < delta;
        }

        public static bool IsBetweenLatLng(double lat, double lng, Position position, float delta = 0.0002F)
        {
            return IsBetweenLatLng(lat, lng, position.Latitude, position.Longitude, delta);
        }

        public static bool IsBetweenLatLng(Position position1, Position position2, float delta = 0.0002F)
        {
            return IsBetweenLatLng(position1.Latitude, position1.Longitude, position2.Latitude, position2.Longitude, delta);
        }

        /// <summary>Decodes a Google encoded polyline.</summary>
        public static IEnumerable<Position> PolylineDecode(string encoded)
        {
            if (string.IsNullOrEmpty(encoded))
            {
                yield break;
            }

            // lat and lng are running totals in units of 1E-5 degrees, because each encoded value
            // is a change from the previous point.
            int index = 0, lat = 0, lng = 0;
            while (index < encoded.Length)
            {
                lat += NextValue(encoded, ref index);
                // If the string ends right after a latitude value, the sequence ends without
                // yielding that half point.
                if (index >= encoded.Length)
                {
                    yield break;
                }
                lng += NextValue(encoded, ref index);
                yield return new Position(lat / 1E5, lng / 1E5);
            }
        }

        /// <summary>Whether the point lies inside the polygon (ray casting).</summary>
        public static bool IsPointExistsPolygon(double lat, double lng, IList<Position> polygon)
        {
            if (polygon == null || polygon.Count < 3)
            {
                return false;
            }

            var inside = false;
            // j trails i by one and starts at the last vertex, so the closing edge from the last
            // vertex to the first is tested too.
            for (int i = 0, j = polygon.Count - 1; i < polygon.Count; j = i++)
            {
                var a = polygon[i];
                var b = polygon[j];
                // An edge counts when its ends lie on opposite sides of the point's longitude,
                // which also keeps the divisor non-zero, and its crossing latitude is above the
                // point's; an odd number of crossings leaves inside true.
                if ((a.Longitude > lng) != (b.Longitude > lng)
                    && lat < (b.Latitude - a.Latitude) * (lng - a.Longitude) / (b.Longitude - a.Longitude) + a.Latitude)
                {
                    inside = !inside;
                }
            }
            return inside;
        }

        /// <summary>
        /// Each character minus 63 gives 5 data bits, lowest chunk first, and bit 0x20 marks that
        /// more follow; reading also stops at the end of the string, and the lowest bit of the
        /// result is the sign. For 'A', b is 2, giving 1; for '@', b is 1, giving ~0 = -1; so "A@"
        /// decodes to the point (0.00001, -0.00001).
        /// </summary>
        private static int NextValue(string encoded, ref int index)
        {
            int result = 0, shift = 0, b;
            do
            {
                b = encoded[index++] - 63;
                result |= (b & 0x1F) << shift;
                shift += 5;
            } while (b >= 0x20 && index < encoded.Length);
            return (result & 1) != 0 ? ~(result >> 1) : result >> 1;
        }
    }
}
