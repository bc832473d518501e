/*
 * Registers the AppConfig server endpoints with the session store in the constructor, and loads
 * the partner resources in OnInitialized.
 */
using Shared.Business;
using Shared.Business.PartnerResource;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FENRINEX {
    public class App : BaseApp {
        public App() {
            Shared.Business.Storage.SessionStore.RegistryDomain(AppConfig.TcpIp, AppConfig.TcpPort, AppConfig.Http, AppConfig.Admin);
        }
        protected override void OnInitialized() {
            // The gateway flag is true only while AppConfig runs against its release domain.
            FenriNexResources.Init(Application.Current.Resources, new PartnerResourceOption { IsBaGateWay = AppConfig.IsBaGateWay });
        }
    }
}
