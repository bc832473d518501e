namespace Shared.Business.Components.Search
{
    /// <summary>Which address of the booking a search fills.</summary>
    public static class BookingAddress
    {
        public static class Source
        {
            public const SourceSearch Pickup = SourceSearch.From;
        }
    }
}
