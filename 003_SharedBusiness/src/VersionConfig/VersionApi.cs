using Shared.Business.Config;

namespace Shared.Business.VersionConfig
{
    /// <summary>Backend API versions, named by their release date.</summary>
    public enum VersionApi
    {
        V2024060400,
        V2024081900,
        V2024110400
    }

    public static class VersionApiExtension
    {
        public static bool IsEnable(VersionApi version) => ConfigParam.Settings.VersionApi.Contains(version);
    }
}
