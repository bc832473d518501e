/*
 * A label view model built on LabelViewModel with fixed constructor arguments. It adds three
 * bindable values: whether a button shows, that button's icon string, and whether a lock button
 * shows.
 */
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Storage;
using Shared.Core;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.RalreRio
{
    public class ReferenceCodeVm : LabelViewModel
    {
        public ReferenceCodeVm() : base(null, 500)
        {
        }

        private bool _isVisibleButton;
        public bool IsVisibleButton
        {
            get { return _isVisibleButton; }
            // Every setter goes through SetProperty from the base view model rather than writing
            // the field directly.
            set { SetProperty(ref _isVisibleButton, value); }
        }

        private string _iconButton;
        public string IconButton
        {
            get { return _iconButton; }
            set { SetProperty(ref _iconButton, value); }
        }

        private bool _isVisibleLockButton;
        public bool IsVisibleLockButton
        {
            get { return _isVisibleLockButton; }
            set { SetProperty(ref _isVisibleLockButton, value); }
        }
    }
}
