/*
 * Destination address row: sets the BookSelectedAddressToBtn text, a size-10 solid Font Awesome
 * icon and a right icon, both in Colors.Second.
 */
using Shared.Core.Resources;

namespace Shared.Business.Form {
    public class ToAddressLayout : AddressLayout {
        public ToAddressLayout() {
            IconName = "\uf192";
            IconFontFamily = FontFamilyCore.FontAwesome5Solid;
            IconColor = Colors.Second;
            Text = Strings.BookSelectedAddressToBtn;
            IconSize = 10;
            RightIcon = "\uf00d";
            RightIconColor = Colors.Second;
        }
    }
}
