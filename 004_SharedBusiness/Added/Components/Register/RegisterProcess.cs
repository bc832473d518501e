using System;
using Shared.Business.Storage.Bo;
using Shared.Connect.Controller.Account;

namespace Shared.Business.Components.Register
{
    public static partial class RegisterProcess
    {
        public static void DoRegister(User newUser, Action<RegisterV5Response, string, User> action, bool displayNotEmailKey)
        {
            DoRegisterV5(new RegisterProcessParam
            {
                NewUser = newUser,
                OnComplete = action,
                IsWaiting = true
            });
        }
    }
}
