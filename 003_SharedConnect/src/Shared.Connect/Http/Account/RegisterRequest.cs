/*
 * Registration request for the Register action. Its fields carry PropertyIndex values 0 through 7
 * in declaration order, and RegisterRequestV2 derives from it.
 */
using System;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.Account
{
    public class RegisterRequest
    {
        [PropertyIndex(Index = 0)] public short Language { get; set; }
        [PropertyIndex(Index = 1)] public string PhoneNumber { get; set; }
        [PropertyIndex(Index = 2)] public string Email { get; set; }
        [PropertyIndex(Index = 3)] public string Name { get; set; }
        [PropertyIndex(Index = 4)] public string Reference { get; set; }
        [PropertyIndex(Index = 5)] public string Uuid { get; set; }
        [PropertyIndex(Index = 6)] public string CountryCode { get; set; }
        /// <summary>
        /// Mrs is marked Obsolete, so any use raises a compiler warning, yet it still carries index
        /// 7.
        /// </summary>
        [PropertyIndex(Index = 7)] [Obsolete] public string Mrs { get; set; }
    }
}
