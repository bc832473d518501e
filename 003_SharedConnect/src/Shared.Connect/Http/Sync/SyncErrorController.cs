/*
 * Reports a sync failure. SyncErrorRequest carries the phone number, the response text, a
 * SyncErrorType and a description in byte-serialized form. SyncErrorController binds it to the
 * method name LogSyncError, with a SyncErrorResponse that holds a single IsSuccess flag.
 */
using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.Sync
{
    public class SyncErrorRequest
    {
        [PropertyIndex(Index = 0)]
        public string PhoneNumber { get; set; }

        [PropertyIndex(Index = 1)]
        public string Response { get; set; }

        [PropertyIndex(Index = 2)]
        public SyncErrorType SyncErrorType { get; set; }

        [PropertyIndex(Index = 3)]
        public string Description { get; set; }
    }

    public class SyncErrorResponse
    {
        [PropertyIndex(Index = 0)]
        public bool IsSuccess { get; set; }
    }

    public class SyncErrorController : HttpAction<SyncErrorRequest, SyncErrorResponse>
    {
        public override string GetMethodName()
        {
            return "LogSyncError";
        }
    }
}
