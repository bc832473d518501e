namespace Shared.Core.Log.Model
{
    /// <summary>The outcome code that the server's status bytes use (0 is a success).</summary>
    public enum Status
    {
        Success = 0
    }
}
