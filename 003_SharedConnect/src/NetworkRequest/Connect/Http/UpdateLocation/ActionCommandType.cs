namespace Shared.Connect.Http
{
    public enum ActionCommandType
    {
        Add = 0,
        Edit = 1,
        Delete = 2,
        Index = 4,
    }
}
