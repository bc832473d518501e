/*
 * BA search result codes, where Exception and TimeOut are positive, and the kinds of shape id.
 */
namespace Shared.Connect.BASearch
{
    public enum BAErrorCode
    {
        Ok = 0,
        InvalidData = 1,
        NoResult = 2,
        NullableResult = 3,
        NotFoundError = 4,
        Exception = 5,
        TimeOut = 6,
    }

    public enum ShapeIdType
    {
        None = 0,
        Point = 1,
        Polygon = 2,
    }
}
