/*
 * Starts the app in this process against a local server and acts on its Xamarin.Forms element tree
 * the way a user would: reading visible labels, typing into entries and running the commands a tap
 * would run. The server starts once, on first use, and is shared by every test. Launch clears
 * popups and the signed-in user before recreating the application, so each test starts on the
 * sign-in page. All of this lives in process-wide static state, so test parallelization is turned
 * off.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Runtime;
using DaldeLio.Droid;
using Microsoft.AspNetCore.Builder;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Shared.Business.Storage;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DaldeLio.Tests
{
    /// <summary>Starts the app as Android would and drives it as a person would: reads the screen, taps.</summary>
    public static class Driver
    {
        /// <summary>
        /// Port 0 lets the OS choose a free port. GetResult blocks until the start task completes,
        /// so ServerUrl never hands out a URL before the server has started.
        /// </summary>
        private static readonly Lazy<WebApplication> Server = new Lazy<WebApplication>(() =>
            FleetServer.FleetServerHost.StartAsync("http://127.0.0.1:0", Path.Combine(AppContext.BaseDirectory, "data.json")).GetAwaiter().GetResult());

        /// <summary>
        /// The first URL the started server reports; Launch points the app's HTTP domain at it.
        /// </summary>
        public static string ServerUrl => Server.Value.Urls.First();

        /// <summary>Launches the app; with a user, signs in through the sign-in page and waits for home.</summary>
        public static void Launch(string phone = null, string password = "123456")
        {
            // A popup left over from an earlier test would otherwise be read as this test's Popup.
            foreach (var popup in PopupNavigation.Instance.PopupStack.ToList()) PopupNavigation.Instance.RemovePageAsync(popup);
            SessionStore.User = null;
            new MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer).OnCreate();
            Activity.Launch<MainActivity>();
            // Keeps the TCP host, port and admin URL registered during launch and replaces only
            // the HTTP URL. It must come after launch, which registers the app's own domain.
            SessionStore.RegistryDomain(SessionStore.Net.TcpIp, SessionStore.Net.TcpPort, ServerUrl, SessionStore.Net.Admin);
            // With no phone, the test stays on the sign-in page.
            if (phone == null) return;
            Type<Entry>(0, phone);
            Type<Entry>(1, password);
            Tap(Find<Button>(Top).First(b => b.Text == "Sign in"));
            // Sign-in ends either on Home or with a pair dialog, such as the wrong-password
            // message, so either one ends the wait.
            Until(() => Top.Title == "Home" || Popup is Shared.Core.Dialog.PairDialog);
        }

        /// <summary>
        /// Expects MainPage to be a NavigationPage and returns the page at the top of its stack.
        /// </summary>
        public static Page Top => ((NavigationPage)Xamarin.Forms.Application.Current.MainPage).CurrentPage;

        /// <summary>
        /// Null when no popup is open.
        /// </summary>
        public static PopupPage Popup => PopupNavigation.Instance.PopupStack.LastOrDefault();

        /// <summary>
        /// Pre-order and depth-first, so results come in tree order and ElementAt or First choose
        /// by screen order.
        /// </summary>
        public static IEnumerable<T> Find<T>(Element root) where T : Element
        {
            foreach (var child in ((IElementController)root).LogicalChildren)
            {
                if (child is T match) yield return match;
                foreach (var inner in Find<T>(child)) yield return inner;
            }
        }

        /// <summary>The texts on screen: labels that are visible, as is every view around them.</summary>
        public static IEnumerable<string> Texts(Element root) => Find<Label>(root).Where(l => Shown(l, root)).Select(l => l.Text);

        /// <summary>
        /// Walks up from the element until it reaches root, and any invisible VisualElement on the
        /// way hides it. Root itself is not checked, and an element outside root walks up to null
        /// and counts as shown.
        /// </summary>
        private static bool Shown(Element element, Element root)
        {
            for (; element != null && element != root; element = element.Parent)
                if (element is VisualElement { IsVisible: false }) return false;
            return true;
        }

        public static void Type<T>(int index, string text) where T : InputView => ((Entry)(object)Find<T>(Top).ElementAt(index)).Text = text;

        /// <summary>What a tap does: the button's command, or the view's first tap recognizer's command.</summary>
        public static void Tap(View view)
        {
            // A button acts only through its Command, and Clicked handlers are not raised.
            if (view is Button button)
            {
                button.Command.Execute(button.CommandParameter);
                return;
            }
            var tap = view.GestureRecognizers.OfType<TapGestureRecognizer>().First();
            tap.Command.Execute(tap.CommandParameter);
        }

        public static void TapText(Element root, string text)
        {
            // The label is often not tappable itself, so the loop climbs its parents to the first
            // View whose tap recognizer has a command, such as a menu row around the label.
            var label = Find<Label>(root).First(l => l.Text == text);
            Element view = label;
            while (!(view is View v && v.GestureRecognizers.OfType<TapGestureRecognizer>().Any(t => t.Command != null))) view = view.Parent;
            Tap((View)view);
        }

        public static void Until(Func<bool> condition, int seconds = 10)
        {
            // The condition is checked before any sleep, so one that is already true returns at
            // once. Otherwise it is polled every 20 ms until the deadline passes.
            var end = DateTime.UtcNow.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.UtcNow > end) throw new TimeoutException("The screen did not get there.");
                Thread.Sleep(20);
            }
        }
    }
}
