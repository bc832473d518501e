/*
 * Preconfigured AddressLayout for a starting address whose constructor only sets fixed icons,
 * colours and sizes, a loading placeholder text, and a visible right icon.
 */
using Shared.Core.Resources;

namespace Shared.Business.Form
{
    public class FromAddressLayout : AddressLayout
    {
        public FromAddressLayout()
        {
            this.IconName = "\uf192";
            this.IconFontFamily = FontFamilyCore.FontAwesome5Solid;
            this.IconColor = Colors.Primary;
            this.IsVisibleRight = true;
            this.Text = Strings.AddressLoadding;
            this.IconSize = 10;
            this.RightIcon = "\uf002";
            this.RightIconColor = Colors.Primary;
        }
    }
}
