/*
 * Maps the onboarding reply, whose JSON keys differ from the property names: "onboardings" fills
 * Overviews, "RepresentContent" fills ImageUrl and "MainContent" fills DisplayText.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Shared.Connect.Http
{
    public class GetOverviewResponse
    {
        [JsonProperty("onboardings")]
        public List<OverviewItem> Overviews { get; set; }

    }
    public class OverviewItem
    {
        [JsonProperty("RepresentContent")]
        public string ImageUrl { get; set; }
        [JsonProperty("MainContent")]
        public string DisplayText { get; set; }
        [JsonProperty("Title")]
        public string Title { get; set; }
    }
}
