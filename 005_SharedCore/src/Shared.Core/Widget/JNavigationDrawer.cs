/*
 * Turns the drawer's Toggled event into a bindable command, so a view model can react to opening
 * or closing without code-behind. The constructor subscribes the handler, and each toggle then
 * runs whatever command is currently bound.
 */
using Shared.Core.MVVM;
using Syncfusion.SfNavigationDrawer.XForms;
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    public class JNavigationDrawer : SfNavigationDrawer
    {
        /// <summary>
        /// The default is null and binds one way, so nothing runs until a command is bound.
        /// </summary>
        public static readonly BindableProperty ToggleCommandProperty = BindableProperty.Create(
            propertyName: nameof(ToggleCommand),
            returnType: typeof(DelegateCommand<object>),
            declaringType: typeof(JNavigationDrawer),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay);
        public new DelegateCommand<object> ToggleCommand
        {
            get => (DelegateCommand<object>) this.GetValue(ToggleCommandProperty);
            set => this.SetValue(ToggleCommandProperty, value);
        }
        public JNavigationDrawer()
        {
            Toggled += OnToggled;
        }

        private void OnToggled(object sender, Syncfusion.SfNavigationDrawer.XForms.ToggledEventArgs e)
        {
            // With no command bound, toggling does nothing. The command receives the sender rather
            // than the event args.
            ToggleCommand?.Execute(sender);
        }
    }
}
