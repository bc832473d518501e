/*
 * Requests the feedback menu for a user name and current version through HttpAction under the
 * method name "GetFeedbackMenu". The V2 JSON action also reuses GetFeedbackMenuRequest.
 */
using System;
using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class GetFeedbackMenuController : HttpAction<GetFeedbackMenuRequest, GetFeedbackMenuResponse>
    {
        public override string GetMethodName()
        {
            return "GetFeedbackMenu";
        }
    }

    public class GetFeedbackMenuRequest
    {
        [PropertyIndex(Index = 0)]
        public string UserName { get; set; }

        [PropertyIndex(Index = 1)]
        public int CurrentVersion { get; set; }
    }
}
