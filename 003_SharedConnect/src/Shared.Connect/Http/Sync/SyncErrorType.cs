/*
 * Seven sync failure categories, numbered implicitly from CallApi (0) to NotCallWorkFlow (6).
 */
namespace Shared.Connect.Http.Sync
{
    public enum SyncErrorType
    {
        CallApi,

        SyncData,

        Exception,

        SyncAllData,

        Locked,

        NoData,

        NotCallWorkFlow
    }
}
