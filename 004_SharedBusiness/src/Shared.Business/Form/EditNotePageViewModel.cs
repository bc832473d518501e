/*
 * View model for a note-editing page. It copies the title, text, hint and subheader out of
 * EditNotePageParams when the view is created, and bound controls then edit Text. It hands the
 * result back through the callbacks in those params. EditNotePageParams must be assigned before
 * OnCreateView runs.
 */
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Dependency;

namespace Shared.Business.Form
{
    public class EditNotePageViewModel : Base.BaseViewModel
    {
        private string _text;

        private string _textHolder;

        private string _subHeader;

        public EditNotePageParams EditNotePageParams { get; set; }

        public DelegateCommand AcceptCommand { get; set; }

        public DelegateCommand CancelCommand { get; set; }    

        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }

        public string TextHolder
        {
            get => _textHolder;
            set => SetProperty(ref _textHolder, value);
        }

        public string SubHeader
        {
            get => _subHeader;
            set => SetProperty(ref _subHeader, value);
        }

        public EditNotePageViewModel()
        {
            AcceptCommand = new DelegateCommand(AcceptExecute, 500L);
            CancelCommand = new DelegateCommand(CancelExecute, 500L);
        }

        public override void OnCreateView()
        {
            base.OnCreateView();

            // Unlike the commands, this has no null check, so a missing EditNotePageParams throws
            // when the view is created.
            Title = EditNotePageParams.Title;
            Text = EditNotePageParams.Text;
            TextHolder = EditNotePageParams.TextHolder;
            SubHeader = EditNotePageParams.SubHeader;
        }        

        private void AcceptExecute()
        {
            NativeHelperService.Current.CloseKeyboard();

            // This only reports the edited text. Leaving the page is up to the Accept callback,
            // and nothing happens if none is set.
            EditNotePageParams?.Accept?.Invoke(Text);
        }

        private void CancelExecute()
        {
            NativeHelperService.Current.CloseKeyboard();

            // Without a Cancel callback the page simply navigates back; with one, closing the page
            // is left to that callback.
            if (EditNotePageParams?.Cancel == null)
            {
                PageMap.Back();
                return;
            }

            EditNotePageParams.Cancel.Invoke();
        }
    }
}
