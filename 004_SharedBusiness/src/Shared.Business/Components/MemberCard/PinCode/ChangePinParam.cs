/*
 * Carries the card serial, current PIN and result callback into the PIN change screen.
 */
using System;

namespace Shared.Business.Components.MemberCard.PinCode
{
    public class ChangePinParam
    {
        public string Serial { get; set; }
        public string CurrentPin { get; set; }

        public Action<string> Callback { get; set; }
    }
}
