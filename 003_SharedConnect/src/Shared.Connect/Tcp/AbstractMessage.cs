/*
 * Base for message bodies that name their own BaMessageType.
 */
namespace Shared.Connect.Tcp
{
    public abstract class AbstractMessage
    {
        public abstract BaMessageType GetMessageType();
    }
}
