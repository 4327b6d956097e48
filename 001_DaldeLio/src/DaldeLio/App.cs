/*
 * Registers AppConfig's TCP host and port and its HTTP and admin addresses with SessionStore, then
 * loads partner resources into the running Xamarin.Forms application.
 */
using Shared.Business;
using Shared.Business.PartnerResource;
using Shared.Business.Resources;
using Shared.Business.Storage;

namespace DaldeLio
{
    public class App : BaseApp
    {
        public App()
        {
            SessionStore.RegistryDomain(AppConfig.TcpIp, AppConfig.TcpPort, AppConfig.Http, AppConfig.Admin);
        }

        protected override void OnInitialized()
        {
            DaldeLioResources.Init(Xamarin.Forms.Application.Current.Resources, new PartnerResourceOption()
            {
                IsBaGateWay =  AppConfig.IsBaGateWay,
            });
        }
    }
}
