/*
 * Presets an AddressLayoutOldUi in the second color with the Strings.BookSelectedAddressToBtn
 * text; unlike the From variant, it leaves IsVisibleRight at its base value.
 */
using Shared.Core.Resources;

namespace Shared.Business.Form.OldUi
{
    public class ToAddressLayoutOldUi : AddressLayoutOldUi
    {
        public ToAddressLayoutOldUi()
        {
            IconName = "\uf192";
            IconFontFamily = FontFamilyCore.FontAwesome5Solid;
            IconColor = Core.Resources.Colors.Second;
            Text = Strings.BookSelectedAddressToBtn;
            IconSize = 10;
            RightIcon = "\uf00d";
            RightIconColor = Core.Resources.Colors.Second;
        }
    }
}
