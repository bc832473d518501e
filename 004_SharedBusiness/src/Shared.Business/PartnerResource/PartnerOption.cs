/*
 * Holds per-partner switches and callbacks that partner Init methods store in SessionStore. The
 * three Is checks derive from SystemType, which defaults to Online.
 */
using System;
using Shared.Connect.Constant;

namespace Shared.Business.PartnerResource;

public partial class PartnerResourceOption
{
    public bool IsBaGateWay { get; set; }

    public bool IsBelvoTro => SystemType == SystemType.BelvoTro;

    public bool IsSolsaza => SystemType == SystemType.Solsaza;

    public bool IsQuavoRix => (int)SystemType == 209;

    public SystemType SystemType { get; set; } = SystemType.Online;

    public bool IsRight2Left { get; set; }

    public bool IsBookingRectangle { get; set; }

    /// <summary>
    /// Partner Init methods assign this, and nothing in them invokes it.
    /// </summary>
    public Action InitStringByLanguage { get; set; }

    public Action<string> InitAppsFlyer { get; set; }
}
