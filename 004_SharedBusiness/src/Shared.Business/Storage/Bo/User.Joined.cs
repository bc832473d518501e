/*
 * Adds StatusLogin, whose two members take their numbers from UserState backup values.
 */
namespace Shared.Business.Storage.Bo
{
    public partial class User
    {
        public enum StatusLogin
        {
            REACT_NATIVE = UserState.BackupFromReactNative,
            ZALMEREX_ANDROID = UserState.BackupFromZalmerex,
        }
    }
}
