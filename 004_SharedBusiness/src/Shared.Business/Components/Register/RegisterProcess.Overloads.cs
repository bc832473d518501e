/*
 * Shorter DoRegister and UpdateUserInDatabase overloads that fill in default arguments and forward
 * to other overloads.
 */
using System;
using Shared.Business.Storage.Bo;
using Shared.Connect.Controller.Account;
using Shared.Connect.Http;

namespace Shared.Business.Components.Register
{
    public static partial class RegisterProcess
    {
        public static void DoRegister(User newUser, Action<RegisterV5Response, string, User> action, bool displayNotEmailKey)
        {
            // Builds the parameter object with IsWaiting set to true; only the user and the
            // callback are taken from the arguments.
            DoRegisterV5(new RegisterProcessParam
            {
                NewUser = newUser,
                OnComplete = action,
                IsWaiting = true
            });
        }

        public static void DoRegister(User newUser, Action<RegisterV5Response, string, User> action)
        {
            // Forwards with ActionCommandType.Update as the third argument, as
            // UpdateUserInDatabase below does too.
            DoRegister(newUser, action, ActionCommandType.Update);
        }

        public static void UpdateUserInDatabase(User user)
        {
            UpdateUserInDatabase(user, ActionCommandType.Update);
        }
    }
}
