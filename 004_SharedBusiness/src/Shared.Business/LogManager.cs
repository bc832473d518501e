/*
 * Forwards a log message to Logger.WriteFile, passing the tag first and the stack trace last.
 */
using Shared.Core.Log;

namespace Shared.Business
{
    public static class LogManager
    {
        public static void WriteLog(string message, string tag, string stackTrace = null)
        {
            Logger.WriteFile(tag, message, stackTrace);
        }
    }
}
