/*
 * Partial page class on LfContentPage whose constructor only loads its paired XAML layout.
 */
using Shared.Core.Widget;

namespace Shared.Business.Components.Register;

public partial class RegisterPage : LfContentPage
{
    public RegisterPage()
    {
        this.InitializeComponent();
    }
}
