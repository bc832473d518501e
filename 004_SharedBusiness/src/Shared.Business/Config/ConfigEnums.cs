/*
 * Declares the configuration enums: ThemeConfig is a bit-flag set whose composite members OR
 * single theme bits together, and the other enums are plain choice lists numbered from zero in
 * declaration order.
 */
using System;

namespace Shared.Business.Config
{
    /// <summary>
    /// Flags lets values combine and print as member names; every base member is a distinct power
    /// of two from 1 to 8192, so each holds its own bit.
    /// </summary>
    [Flags]
    public enum ThemeConfig
    {
        NewUi = 1,
        Dashboard = 2,
        OldUi = 4,
        JalbeTor = 8,
        JalbeTorNewUi = JalbeTor | NewUi,
        GalteTix = 16,
        GalteTixDashboard = GalteTix | Dashboard,
        WeldeMex = 32,
        WeldeMexDashboard = WeldeMex | Dashboard,
        /// <summary>
        /// Sets three bits: 32 + 8 + 1 = 41.
        /// </summary>
        JalbeTorOrJalbeTor2025New = WeldeMex | JalbeTor | NewUi,
        JalbeTorOrWeldeMexDashboard = WeldeMex | JalbeTor | Dashboard,
        /// <summary>
        /// All four bits, 32 + 8 + 2 + 1 = 43, so it contains both 41 above and
        /// JalbeTorOrWeldeMexDashboard (42).
        /// </summary>
        JalbeTorOrJalbeTor2025DashboardNew = WeldeMex | JalbeTor | Dashboard | NewUi,
        CynoVan = 64,
        CynoVanNew = CynoVan | NewUi,
        Solsaza = 128,
        SolsazaNewUi = Solsaza | NewUi,
        TeldaVio = 256,
        TeldaVioV2 = 512,
        TeldaVioV3 = 1024,
        CalroDexTaxi = 2048,
        /// <summary>
        /// FenveRen has no bit of its own: it equals CalroDexTaxi | Dashboard = 2050.
        /// </summary>
        FenveRen = CalroDexTaxi | Dashboard,
        RaldeZa = 4096,
        SyveTo = 8192
    }

    public enum SearchAutoCompleteType
    {
        ValneFen,
        ValneFenV2,
        Google,
        VietMap,
        OpenMap
    }

    public enum SurchargeConfigEnum
    {
        None,
        Icon,
        Detail
    }

    public enum AddressDisplayType
    {
        Address,
        Name,
        NameAndAddress
    }

    public enum AccountConfigTemp
    {
        Default,
        ConfirmRef
    }

    public enum MapTemp
    {
        Single,
        Multi
    }

    public enum CancelReasonThemeEnum
    {
        Default,
        Input,
        List
    }

    public enum RatingPageType
    {
        Default,
        G7V2
    }
}
