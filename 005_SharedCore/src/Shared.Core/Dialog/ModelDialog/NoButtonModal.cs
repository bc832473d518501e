/*
 * A popup without buttons: the caller supplies the whole body through Show(View), since the
 * parameterless Show adds nothing, and the setters return this so options chain from Current.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Shared.Core.Dialog.ModelDialog
{
    public class NoButtonModal : ModalPopup
    {
        private NoButtonModal() { }

        /// <summary>
        /// Each access creates a new popup.
        /// </summary>
        public static NoButtonModal Current => new NoButtonModal();

        public NoButtonModal SetCloseWhenBackgroundIsClicked(bool close)
        {
            CloseWhenBackgroundIsClicked = close;
            return this;
        }

        public NoButtonModal SetVerticalOptions(LayoutOptions layoutOptions)
        {
            VerticalOptions = layoutOptions;
            return this;
        }

        protected override Task Show()
        {
            return Task.CompletedTask;
        }
    }
}
