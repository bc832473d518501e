/*
 * Carries the current and default addresses into the highlight-location view model, plus the
 * callback that receives the chosen address.
 */
using System;
using Shared.Business.Models;
using Shared.Business.Storage.Bo;

namespace Shared.Business.Components.HighlightLocation
{
    public class HighlightLocationPageParams
    {
        public BaAddress CurrentAddress { get; set; }
        public BaAddress DefaultAddress { get; set; }
        public Action<AddressHistory> Callback { get; set; }
    }
}
