/*
 * Extension predicates on ConnectionEnvType, each true for exactly one environment, plus the
 * device OS type chosen from Utils.iOS.
 */
using Shared.Core.Utilities;

namespace Shared.Connect.Constant
{
    public static class ConnectionEnvUtils
    {
        public static bool IsGoLive(this ConnectionEnvType envType)
        {
            return envType == ConnectionEnvType.GoLive;
        }

        public static bool IsStage(this ConnectionEnvType envType)
        {
            return envType == ConnectionEnvType.Stage;
        }

        public static bool IsBackup(this ConnectionEnvType envType)
        {
            return envType == ConnectionEnvType.Backup;
        }

        public static bool IsTest(this ConnectionEnvType envType)
        {
            return envType == ConnectionEnvType.Test;
        }
    }

    public static class OsTypeUtils
    {
        /// <summary>
        /// Any platform where Utils.iOS is false is reported as Android.
        /// </summary>
        public static OsType DeviceOsType => Utils.iOS ? OsType.Ios : OsType.Android;
    }
}
