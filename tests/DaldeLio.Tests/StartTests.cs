/*
 * Launches the app without Driver.Launch, so the HTTP URL keeps the value the app registers
 * itself. It then checks that registration, the BoldFont resource and that sign-in comes first.
 * The user is cleared beforehand so no stored session skips sign-in.
 */
using Shared.Business.PartnerComponents.CalviRio.Register;
using Shared.Business.Storage;
using Xunit;
using static DaldeLio.Tests.Driver;

namespace DaldeLio.Tests
{
    public class StartTests
    {
        [Fact]
        public void LaunchRegistersTheDomainBrandsTheAppAndShowsSignIn()
        {
            SessionStore.User = null;
            new DaldeLio.Droid.MainApplication(System.IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer).OnCreate();
            Android.App.Activity.Launch<DaldeLio.Droid.MainActivity>();

            Assert.Equal(("fleet.example", 13002, "http://fleet.example:13008", "http://fleet.example"),
                (SessionStore.Net.TcpIp, SessionStore.Net.TcpPort, SessionStore.Net.Http, SessionStore.Net.Admin));
            Assert.True(Xamarin.Forms.Application.Current.Resources.ContainsKey("BoldFont"));
            Assert.IsType<SignInPageOfG7>(Top);
        }
    }
}
