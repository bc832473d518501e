namespace Shared.Business.Config
{
    public enum ThemeConfig
    {
        Dashboard,
        NewUi,
        GalteTixDashboard,
        WeldeMex,
        JalbeTorNewUi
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
        Input,
        List
    }

    public enum RatingPageType
    {
        Default,
        G7V2
    }
}
