/*
 * A page deriving from LfContentPage, adding only an empty constructor.
 */
namespace Shared.Core.Widget
{
    public class NoSwipeBackPage : LfContentPage
    {
        public NoSwipeBackPage()
        {
        }
    }
}
