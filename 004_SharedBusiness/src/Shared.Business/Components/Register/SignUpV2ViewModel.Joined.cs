/*
 * Adds a one-argument UpdateParam that forwards with null as the second argument.
 */
namespace Shared.Business.Components.Register
{
    public partial class SignUpV2ViewModel
    {
        public void UpdateParam(RegisterParam registerParam)
        {
            UpdateParam(registerParam, null);
        }
    }
}
