/*
 * Registration view model adding nothing beyond what RegisterPageViewModel already provides.
 */
namespace Shared.Business.Components.Register
{
    public partial class SignUpV2ViewModel : RegisterPageViewModel
    {
        public SignUpV2ViewModel() : base()
        {
        }
    }
}
