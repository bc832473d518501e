namespace Shared.Core.Widget
{
    public enum WaitViewState
    {
        None,
        Wait,
        Success,
        NoResult,
        Error,
        NetworkError,
        Normal,
        Hide,
        Loading,
        LoadingSkeleton,
        Waiting,
        WaitForLoadingData,
        Content,
        Data,
        ShowData,
        Result,
        NoData,
        Empty,
        Progress,
        SubmitCompleted,
        Done,
        INFO,
        Visible = Success
    }
}
