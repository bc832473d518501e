/*
 * Sign-up view model that adds a logo to the full-option sign-up screen and inherits all other
 * behavior.
 */
using Shared.Business.Resources;
using Shared.Business.Components;
using Shared.Business.Components.Register;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Widget;

namespace Shared.Business.PartnerComponents.WeldeMex.Register
{
    public class SignUpJalbeTorViewModel : SignUpFullOptionViewModel
    {
        /// <summary>
        /// Starts with the shared sign-up logo from Constants, and the public setter lets it be
        /// swapped.
        /// </summary>
        public ImageViewModel Logo { get; set; } = Constants.SignUpLogo;

        public SignUpJalbeTorViewModel() { }
    }
}
