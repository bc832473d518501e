namespace Shared.Business.Components.Register
{
    public class SignUpV2ViewModel : RegisterPageViewModel
    {
        public SignUpV2ViewModel() : base()
        {
        }
    }
}
