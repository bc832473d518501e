/*
 * Declares a test push-notification HTTP action: the request carries an OS type and device token,
 * and the response carries a message.
 */
using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;

namespace Shared.Business.ZDeveloper.Http
{
    public class TestPushNotificationController : HttpAction<TestPushNotificationRequest, TestPushNotificationResponse>
    {
        public override string GetMethodName() { return @"TestPushNotification"; }
    }

    public class TestPushNotificationRequest
    {
        /// <summary>
        /// PropertyIndex assigns each property an index for the Shared.Connect.SerializeByte
        /// attribute.
        /// </summary>
        [PropertyIndex(Index = 0)]
        public int OSType { get; set; }

        [PropertyIndex(Index = 1)]
        public string DeviceToken { get; set; }
    }

    public class TestPushNotificationResponse
    {
        [PropertyIndex(Index = 1)]
        public string Msg { get; set; }
    }
}
