/*
 * Defines a route query between two points, each given as a float latitude and longitude. The
 * answer holds an integer Distance, an integer Duration and a Polyline string, and both types tag
 * their properties from PropertyIndex 0. DirectionsController only binds these two types through
 * HttpAction; its body is empty, so all its behaviour comes from that base.
 */
using System.Net.Http;

using Newtonsoft.Json;

using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class DirectionsController : HttpAction<DirectionsRequest, DirectionsResponse>
    {

    }

    public sealed class DirectionsRequest
    {
        [PropertyIndex(Index = 0)]
        public float FromLat { get; set; }

        [PropertyIndex(Index = 1)]
        public float FromLng { get; set; }

        [PropertyIndex(Index = 2)]
        public float ToLat { get; set; }

        [PropertyIndex(Index = 3)]
        public float ToLng { get; set; }
    }

    public sealed class DirectionsResponse
    {
        [PropertyIndex(Index = 0)]
        public int Distance { get; set; }

        [PropertyIndex(Index = 1)]
        public int Duration { get; set; }

        [PropertyIndex(Index = 2)]
        public string Polyline { get; set; }
    }
}
