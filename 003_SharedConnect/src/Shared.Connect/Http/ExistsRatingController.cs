/*
 * Asks, through the HttpAction base, whether a rating exists for a book code, sending
 * RatingExistRequest and reading back RatingExistResponse, whose one field carries both a JSON
 * name and a PropertyIndex.
 */
using System;
using Newtonsoft.Json;
using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class ExistsRatingController : HttpAction<RatingExistRequest, RatingExistResponse>
    {
        public override string GetMethodName()
        {
            return "ExistsRating";
        }
    }

    public class RatingExistRequest
    {
        [JsonProperty("bookCode")]
        [PropertyIndex(Index = 0)]
        public string BookCode { get; set; }
    }

    public class RatingExistResponse
    {
        [JsonProperty("isExist")]
        [PropertyIndex(Index = 0)]
        public bool IsExist { get; set; }
    }
}
