/*
 * Sign-in view model that sets an intro text once, in its constructor after base setup, choosing
 * an iOS-specific text only on the app's very first launch.
 */
using Shared.Business.Components.Register;
using Shared.Core.Utilities;
using Shared.Core.Resources;
using Xamarin.Essentials;

namespace Shared.Business.PartnerComponents.CalviRio.Register
{
    public class SignInPageOfG7ViewModel : SignInPageViewModel
    {
        private string _intro;
        public string Intro
        {
            get => _intro;
            set
            {
                // SetProperty raises change notification so a bound view refreshes.
                SetProperty(ref _intro, value);
            }
        }
        public SignInPageOfG7ViewModel() : base()
        {
            ShowIntro();
        }
        private void ShowIntro()
        {
            // IsFirstLaunchEver stays true only on the first run after install, so later iOS
            // launches get the general text.
            if (Utils.iOS && VersionTracking.IsFirstLaunchEver)
            {
                Intro = Strings.UserSignInIntroiOS;
            }
            else
            {
                Intro = Strings.UserSignInIntro;
            }
        }
    }
}
