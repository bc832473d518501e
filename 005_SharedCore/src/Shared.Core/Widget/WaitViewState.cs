namespace Shared.Core.Widget
{
    /// <summary>
    /// The state of a view that waits for its data. The pages name the same four states in several words: waiting
    /// (Wait, None, Loading, Waiting, WaitForLoadingData, Progress, INFO), content shown (Success, Visible, Normal, Hide,
    /// Content, Data, ShowData, Result, LoadingSkeleton, SubmitCompleted, Done), nothing found (NoResult, NoData, Empty)
    /// and error (Error, NetworkError).
    /// </summary>
    public enum WaitViewState
    {
        None,
        Wait = None,
        Success,
        NoResult,
        Error,
        NetworkError = Error,
        Normal = Success,
        Hide = Success,
        Loading = Wait,
        LoadingSkeleton = Success,
        Waiting = Wait,
        WaitForLoadingData = Wait,
        Content = Success,
        Data = Success,
        ShowData = Success,
        Result = Success,
        NoData = NoResult,
        Empty = NoResult,
        Progress = Wait,
        SubmitCompleted = Success,
        Done = Success,
        INFO = Wait,
        Visible = Success
    }
}
