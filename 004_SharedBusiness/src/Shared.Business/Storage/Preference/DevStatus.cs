/*
 * Developer status: 0 means none and 1 marks a tester.
 */
namespace Shared.Business.Storage.Preference
{
    public enum DevStatus
    {
        None = 0,
        IsTester = 1,
    }
}
