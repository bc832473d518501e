/*
 * View model for the booking-note modal: it copies the active booking's comment into an editable
 * entry on creation, and on accept writes the edited text back to that booking and closes the
 * modal.
 */
using Shared.Business.Base;
using Shared.Core.MVVM;
using System;
using Xamarin.Forms;

using Rg.Plugins.Popup.Services;
using Shared.Business.Resources;
using Shared.Business.Storage;

namespace Shared.Business.PartnerComponents.WeldeMex.Book
{
    public partial class BookingUtilitiesModalViewModel : BaseViewModel<BookingUtilitiesParam>
    {
        public DelegateCommand AcceptCommand { get; set; }

        public EntryViewModel Note { get; set; }
        public BookingUtilitiesModalViewModel()
        {
            AcceptCommand = new DelegateCommand(TappedAcceptButton);
            // The entry starts with the current comment, so accepting without edits keeps the
            // comment as it was.
            Note = new EntryViewModel()
            {
                Text = SessionStore.ActiveBooked.Comment
            };
        }

        public override void OnCreateView()
        {

        }

        void TappedAcceptButton()
        {
            // The shared booking in SessionStore is updated directly, so other code reading it
            // sees the new note.
            SessionStore.ActiveBooked.Comment = Note.Text;
            PageMap.Navigation.PopModalAsync();
        }
    }

    public class BookingUtilitiesParam
    {
        public Action<string> AcceptNote { get; set; }
    }
}
