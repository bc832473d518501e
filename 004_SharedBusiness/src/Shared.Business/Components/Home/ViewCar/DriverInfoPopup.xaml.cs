/*
 * Displays a popup page for a schedule order: the constructor hands the order to the page's view
 * model through its binding context, and Show creates the page and awaits its display.
 */
using System;
using System.Threading.Tasks;
using Shared.Business.Storage.Bo;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.ViewCar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DriverInfoPopup
    {
        public DriverInfoPopup(ScheduleOrder scheduleOrder)
        {
            InitializeComponent();

            BindingContext.CastObject<DriverInfoPopupViewModel>().UpdateParam(scheduleOrder);
        }

        /// <summary>
        /// Callers pass only the order; the page instance is created here and handed to
        /// LfPopupPage.Show.
        /// </summary>
        public static async Task Show(ScheduleOrder scheduleOrder)
        {
            await LfPopupPage.Show(new DriverInfoPopup(scheduleOrder));
        }
    }
}
