using Shared.Business.Components;
using Shared.Business.Components.Register;
using Shared.Business.Storage;
using Xamarin.Forms;

namespace Shared.Business
{
    /// <summary>
    /// The app's start: the partner's OnInitialized runs once the constructor is done, then the
    /// partner's navigation shows sign-in, or the home booking page for a signed-in user.
    /// </summary>
    public abstract class BaseApp : Application
    {
        protected abstract void OnInitialized();

        protected override void OnStart()
        {
            base.OnStart();
            OnInitialized();
            if (SessionStore.User == null)
            {
                MainPage = new NavigationPage(NavigationNextPage.Current.GetSignInPage(new SignInParam()));
                return;
            }
            NavigationNextPage.Current.ShowMainBooking();
        }
    }
}
