namespace Shared.Connect.Http.Sync
{
    public enum SyncErrorType
    {
        CallApi,

        SyncData,

        Exception
    }
}
