/*
 * Adds a notification page command, an about page command and an unread notification count to the
 * base about-me tab. The count is reloaded from the session each time the view appears.
 * NotifyNumberVisible is true only above zero.
 */
using Shared.Business.PartnerComponents.WeldeMex.Notify;
using Shared.Business.Storage;
using Shared.Core.MVVM;

namespace Shared.Business.PartnerComponents.WeldeMex.AboutMe
{
    public class AboutMeTabViewModel : GalteTix.AboutMe.AboutMeTabViewModel
    {
        private int _notifyNumber;

        public AboutMeTabViewModel()
        {
            NotificationPageCommand = new DelegateCommand(() => PageMap.Next(new NotifyJALBETORPage()), 500);
            OpenAboutUsCommand = new DelegateCommand(OpenAboutUsExecute, 500);
        }

        public DelegateCommand NotificationPageCommand { get; }

        public DelegateCommand OpenAboutUsCommand { get; }

        public int NotifyNumber
        {
            get => _notifyNumber;
            set
            {
                // NotifyNumberVisible is derived from the count, so it is raised only when the
                // count really changes.
                if (SetProperty(ref _notifyNumber, value))
                    RaisePropertyChanged(nameof(NotifyNumberVisible));
            }
        }

        public bool NotifyNumberVisible => NotifyNumber > 0;

        public override void OnAppearView()
        {
            base.OnAppearView();
            NotifyNumber = SessionStore.Current.NotificationNumber;
        }

        private static void OpenAboutUsExecute()
        {
            PageMap.Next(new Components.Support.AboutPage());
        }
    }
}
