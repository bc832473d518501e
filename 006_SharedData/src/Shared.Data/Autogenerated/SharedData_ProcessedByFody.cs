/// <summary>
/// Holds the weaving tools' version strings as internal constants.
/// </summary>
internal class SharedData_ProcessedByFody
{
    internal const string FodyVersion = "6.8.0.0";
    internal const string Realm = "11.6.1.0";
}
