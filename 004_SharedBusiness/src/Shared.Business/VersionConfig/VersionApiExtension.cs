/*
 * Treats an API feature as enabled when the session's default API version is at least the enum's
 * numeric value; for example, version 7 enables members numbered 7 or lower.
 */
using Shared.Business.Storage;

namespace Shared.Business.VersionConfig
{
    public static class VersionApiExtension
    {
        public static bool IsEnable(this VersionApi api)
        {
            return SessionStore.ApiDefaultVersion >= (int) api;
        }
    }
}
