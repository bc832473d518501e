/*
 * Outcome of a reference-code change; Success is 0.
 */
namespace Shared.Connect.Controller.ReferenceCode
{
    public enum CrudRefCodeStatus
    {
        Success = 0,
        NoExist = 1,
        Fail = 2,
    }
}
