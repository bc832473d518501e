/*
 * Contract for receiving a GPS connection state together with an int code.
 */
using Shared.Core.JLocation;

namespace Shared.Business.Base
{
    public interface IGpsConnectionState
    {
        void OnGpsConnectionState(int what, FuseLocationStatus state);
    }
}
