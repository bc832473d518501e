/*
 * Http is 3 and Index is 4; Create and Insert alias Add, Update aliases Edit.
 */
namespace Shared.Connect.Http
{
    public enum ActionCommandType
    {
        Add = 0,
        Edit = 1,
        Delete = 2,
        Index = 4,
        Http = 3,
        Create = Add,
        Insert = Add,
        Update = Edit,
    }
}
