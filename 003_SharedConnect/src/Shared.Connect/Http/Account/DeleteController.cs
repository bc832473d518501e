/*
 * Account action pairing RemoveAccRequest with RemoveAccResponse, named Delete2 by GetMethodName.
 */
namespace Shared.Connect.Http.Account
{
    public class DeleteController : Core.HttpAction<RemoveAccRequest, RemoveAccResponse>
    {
        public override string GetMethodName()
        {
            return "Delete2";
        }
    }
}
