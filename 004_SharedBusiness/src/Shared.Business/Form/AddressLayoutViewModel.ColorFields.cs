/*
 * Adds private left and right icon colour fields to the generic view model.
 */
using Xamarin.Forms;

namespace Shared.Business.Form
{
    public partial class AddressLayoutViewModel<TModel>
    {
        Color _leftIconColor;
        Color _rightIconColor;
    }
}
