// Stand-in for Rg.Plugins.Popup: a popup page and the popup stack that shows it above the main page.
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
    }
}

namespace Rg.Plugins.Popup.Services
{
    public class PopupNavigation
    {
        public static PopupNavigation Instance { get; } = new PopupNavigation();

        private readonly List<PopupPage> _stack = new List<PopupPage>();

        /// <summary>The popups on screen, the top one last.</summary>
        public IReadOnlyList<PopupPage> PopupStack => _stack;

        public Task PushAsync(PopupPage page)
        {
            // A popup belongs to the application, so its bindings and resources resolve as on screen.
            page.Parent = Application.Current;
            _stack.Add(page);
            page.SendAppearing();
            return Task.CompletedTask;
        }

        public Task PopAsync()
        {
            return _stack.Count == 0 ? Task.CompletedTask : RemovePageAsync(_stack[_stack.Count - 1]);
        }

        public Task RemovePageAsync(PopupPage page)
        {
            if (_stack.Remove(page))
            {
                page.SendDisappearing();
                page.Parent = null;
            }
            return Task.CompletedTask;
        }
    }
}
