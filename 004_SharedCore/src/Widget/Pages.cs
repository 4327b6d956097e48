/*
 * Two page bases. LfContentPage forwards its appear and disappear events to a BaseViewModel
 * binding context. LfPopupPage pushes and removes popups through the shared popup navigation
 * stack.
 */
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Shared.Core.MVVM;
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    /// <summary>A page that tells its view model when it appears and disappears.</summary>
    public class LfContentPage : ContentPage
    {
        protected override void OnAppearing()
        {
            // The base call runs first; a binding context that is not a BaseViewModel is skipped.
            base.OnAppearing();
            (BindingContext as BaseViewModel)?.OnCreateView();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            (BindingContext as BaseViewModel)?.OnDisappearView();
        }
    }

    public class LfPopupPage : PopupPage
    {
        public static Task ShowAsync(PopupPage page)
        {
            return PopupNavigation.Instance.PushAsync(page);
        }

        public Task CloseAsync()
        {
            // Removes this instance by reference, not simply the top popup.
            return PopupNavigation.Instance.RemovePageAsync(this);
        }
    }
}
