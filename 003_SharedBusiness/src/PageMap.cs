/*
 * Two static helpers for the pages. One pushes a page onto the navigation stack of the app's
 * current main page. The other shows the configured hotline in a dialog whose accept button dials
 * it.
 */
using System.Threading.Tasks;
using Shared.Business.Config;
using Shared.Core.Dialog;
using Shared.Core.Resources;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Shared.Business
{
    public static class PageMap
    {
        public static Task Next(Page page)
        {
            return Application.Current.MainPage.Navigation.PushAsync(page);
        }

        /// <summary>The partner's hotline with a Call button that dials it.</summary>
        public static void ShowCallPopup()
        {
            // The hotline is read once, so the text shown and the number dialled are the same
            // value.
            var hotline = ConfigParam.Settings.Hotline;
            // ShowAsync is not awaited, so the method returns as soon as the dialog has been
            // requested.
            PairDialog.Get()
                .SetMessage($"{Strings.Hotline}: {hotline}")
                .SetAcceptLabel(Strings.BtnCall)
                .SetAcceptAction(popup => PhoneDialer.Open(hotline))
                .ShowAsync();
        }
    }
}
