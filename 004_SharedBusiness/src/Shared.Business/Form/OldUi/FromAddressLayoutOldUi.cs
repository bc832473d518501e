/*
 * Presets an AddressLayoutOldUi with primary-colored icons, a visible right icon and the
 * Strings.AddressLoadding text as its initial content.
 */
using Shared.Core.Resources;

namespace Shared.Business.Form.OldUi
{
    public class FromAddressLayoutOldUi : AddressLayoutOldUi
    {
        public FromAddressLayoutOldUi()
        {
            IconName = "\uf192";
            IconFontFamily = FontFamilyCore.FontAwesome5Solid;
            IconColor = Shared.Core.Resources.Colors.Primary;
            IsVisibleRight = true;
            Text = Strings.AddressLoadding;
            IconSize = 10;
            RightIcon = "\uf002";
            RightIconColor = Core.Resources.Colors.Primary;
        }
    }
}
