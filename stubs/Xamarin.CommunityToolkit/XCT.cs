// Stand-in for Xamarin.CommunityToolkit: only XCT.Init, which the generated initializer calls.
namespace Xamarin.CommunityToolkit.Helpers
{
    public static class XCT
    {
        /// <summary>The real toolkit keeps its assembly linked in here; this host links everything, so there is nothing to keep.</summary>
        public static void Init()
        {
        }
    }
}
