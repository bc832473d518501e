/*
 * Looks up a received message's BaMessageType by scanning the enum values for one whose
 * GetClassType equals this instance's runtime type.
 */
namespace Shared.Connect.Tcp.Reader
{
    public class AbstractRecvMessage : AbstractMessage
    {
        public override BaMessageType GetMessageType()
        {
            var values = System.Enum.GetValues(typeof(BaMessageType));
            var res = BaMessageType.Unknown;
            for (int i = 0; i < values.Length; i++)
            {
                res = (BaMessageType)values.GetValue(i);
                if (res.GetClassType() == GetType())
                {
                    break;
                }
            }
            // With no match, the last value scanned is returned, not Unknown.
            return res;
        }
    }
}
