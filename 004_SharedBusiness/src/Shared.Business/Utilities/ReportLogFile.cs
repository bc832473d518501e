/*
 * Starts a new RequestSendLogThread each time SendErrorFile is called.
 */
using Shared.Business.Components.Home.Common;

namespace Shared.Business.Utilities
{
    public static class ReportLogFile
    {
        public static void SendErrorFile()
        {
            new RequestSendLogThread().Start();
        }
    }
}
