using System;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Core.Dialog
{
    /// <summary>One text field and OK; OK closes the popup and hands the text on.</summary>
    public class InputPopup : LfPopupPage
    {
        public InputPopup(string placeholder, string text, Keyboard keyboard, Action<string> done)
        {
            var entry = new Entry { Placeholder = placeholder, Text = text, Keyboard = keyboard };
            var ok = new Button { Text = "OK", Command = new Command(async () => { await CloseAsync(); done(entry.Text); }) };
            Content = new StackLayout { Padding = 16, Children = { entry, ok } };
        }
    }
}
