namespace Shared.Connect.Model
{
    /// <summary>Who places a booking (the request's <c>BookTripType</c> byte).</summary>
    public enum BookType : byte
    {
        By_Person = 0,
    }
}
