using Shared.Business.Base;
using Shared.Business.Utilities;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;

namespace Shared.Business.Components.Register
{
    public class CopyRightViewModel : BaseViewModel
    {

        public bool IsVisibleVersion
        {
            get => _isVisibleVersion;
            set => SetProperty(ref _isVisibleVersion, value);
        }

        /// <summary>
        /// The version label is shown by default.
        /// </summary>
        private bool _isVisibleVersion = true;
        
        /// <summary>
        /// Built once when the view model is created; later reassignment raises no change
        /// notification.
        /// </summary>
        public string TextVersion { get; set; } =
            Strings.VersionName.Formats(UiUtils.GetVersionWithSystem());

        public DelegateCommand DeveloperCommand { get; set; } =
            new DelegateCommand(PageMap.ToDeveloper, 500);
    }
}
