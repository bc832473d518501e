/*
 * Shows a note editing page: the constructor builds the UI and passes the caller's
 * EditNotePageParams to the view model held in BindingContext, and focus goes to Editor once the
 * view is created.
 */
using Shared.Business.Resources;
using Shared.Core.Extender;
using Shared.Core.Widget;
using System;

namespace Shared.Business.Form
{
    public partial class EditNotePage : LfContentPage
    {
        public EditNotePage(EditNotePageParams param)
        {
            InitializeComponent();

            BindingContext.CastObject<EditNotePageViewModel>().EditNotePageParams = param;
        }

        public override void OnCreateView()
        {
            base.OnCreateView();
            // Runs after base.OnCreateView, so focus is set only once the page's view has been
            // created.
            Editor.Focus();
        }
    }

    public class EditNotePageParams
    {
        public string Title { get; set; }
        public string SubHeader { get; set; }
        public string TextHolder { get; set; }
        public string Text { get; set; }
        /// <summary>
        /// Accept takes a string and Cancel takes none; the caller supplies both.
        /// </summary>
        public Action<string> Accept { get; set; }
        public Action Cancel { get; set; }
    }
}
