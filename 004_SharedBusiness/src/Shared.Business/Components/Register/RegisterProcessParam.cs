/*
 * Bundles a new user, completion and error callbacks, a command type and two flags into one
 * object, so the register process takes them as a single parameter.
 */
using System;
using Shared.Business.Storage.Bo;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.Account;
using Shared.Connect.Http;

namespace Shared.Business.Components.Register
{
    public class RegisterProcessParam
    {
        public User NewUser { get; set; }
        public Action<RegisterV5Response, string, User> OnComplete { get; set; }

        public Action<ErrorCode, HttpResponse<RegisterV5Response>> OnError { get; set; }
        public ActionCommandType CommandType { get; set; }
        public bool DontRegisterAccountExist { get; set; }
        public bool IsWaiting { get; set; }
    }
}
