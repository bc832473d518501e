/*
 * Extends RegisterRequest for the RegisterV2 action with an address and device details. The device
 * details are IMEI, model, manufacturer, release version, network operator name and device, and
 * the new fields are tagged with PropertyIndex values 7 through 13.
 */
using System;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.Account
{
    public class RegisterRequestV2 : RegisterRequest
    {
        [PropertyIndex(Index = 7)] public string Address { get; set; }
        [PropertyIndex(Index = 8)] public string IMEI { get; set; }
        [PropertyIndex(Index = 9)] public string Model { get; set; }
        [PropertyIndex(Index = 10)] public string Manufacture { get; set; }
        [PropertyIndex(Index = 11)] public string VersionRelease { get; set; }
        [PropertyIndex(Index = 12)] public string NetworkOperatorName { get; set; }
        [PropertyIndex(Index = 13)] public string Device { get; set; }
    }
}
