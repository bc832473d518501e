/*
 * Holds settings for address auto-complete: service URL, key and version, a result size defaulting
 * to 5, two distances defaulting to 5000 and 50000, and two flags.
 */
namespace Shared.Business.Components.Search
{
    public class SearchAutoCompleteConfig
    {
        public string Url { get; set; }
        
        public string Key { get; set; }
        
        public string Version { get; set; }
        
        public int Size { get; set; } = 5;

        public int Distance { get; set; } = 5000;

        public int ToDistance { get; set; } = 50000;

        public bool IsCurrentLocation { get; set; }

        public bool IsFoundAdds { get; set; }
    }
}
