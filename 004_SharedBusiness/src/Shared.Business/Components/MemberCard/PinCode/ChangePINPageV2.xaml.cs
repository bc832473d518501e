/*
 * Builds a PIN-change page and hands the given serial to its view model.
 */
using Shared.Core.Extender;
using Shared.Core.Widget;

namespace Shared.Business.Components.MemberCard.PinCode
{
    public partial class ChangePinPageV2 : LfContentPage
    {
        public ChangePinPageV2(string serial)
        {
            InitializeComponent();
            // Reads BindingContext only after InitializeComponent, so it must be set by then.
            BindingContext.CastObject<ChangePinPageV2ViewModel>().UpdateParam(serial);
        }
    }
}
