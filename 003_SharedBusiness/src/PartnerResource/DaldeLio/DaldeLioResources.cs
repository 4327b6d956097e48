/*
 * Sets up the DaldeLio partner at start: the core colours, the Primary colour and bold font in the
 * given resource dictionary, the settings loaded from an embedded JSON, and the navigation object
 * that picks which partner pages open.
 */
using Shared.Business.Components;
using Shared.Business.Config;
using Shared.Business.PartnerComponents.RalreRio;
using Shared.Business.Resources;
using Xamarin.Forms;

namespace Shared.Business.PartnerResource
{
    /// <summary>DaldeLio's branding, settings and navigation.</summary>
    public static class DaldeLioResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            Shared.Core.Resources.Colors.Primary = Color.FromHex("#00A651");
            Shared.Core.Resources.Colors.Second = Color.FromHex("#F7941D");
            // Set after Colors.Primary so the resource key and the core colour hold the same
            // value.
            resources["Primary"] = Shared.Core.Resources.Colors.Primary;
            resources["BoldFont"] = "OpenSans-Bold.ttf#OpenSans-Bold";
            // ConfigParam must be loaded before pages read it, such as the rating view model
            // reading its tip amounts.
            ConfigParam.Load(typeof(DaldeLioResources).Assembly.GetManifestResourceStream("DaldeLio.settings.json"));
            NavigationNextPage.Current = new NavigationNextPageOfG7V3();
        }
    }
}
