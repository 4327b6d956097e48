// Stand-in for the Android host (Mono.Android): the members that the Android head and
// Shared.Core.Droid call, and a lifecycle entry that creates and starts an activity as Android would.
using System;

namespace Android.Runtime
{
    public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2 }

    public static class ResourceIdManager
    {
        /// <summary>Android renumbers library resource ids here; this host has no native resource table to follow.</summary>
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.Util
{
    /// <summary>Screen density and size of the stand-in device: a common phone 1080 pixels wide.</summary>
    public class DisplayMetrics
    {
        /// <summary>
        /// Real Android reads these values from the device; here they are fixed, so BaseActivity's
        /// DeviceWidth comes out as (int)(1080 / 2.75) = (int)392.7 = 392.
        /// </summary>
        public int WidthPixels { get; } = 1080;
        public float Density { get; } = 2.75f;
    }
}

namespace Android.Content.Res
{
    public class Resources
    {
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();
    }
}

namespace Android.App
{
    using Android.OS;
    using Android.Runtime;

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
        public string Label { get; set; }
        public Type ManageSpaceActivity { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class MetaDataAttribute : Attribute
    {
        public MetaDataAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public string Value { get; set; }
    }

    public class Application
    {
        /// <summary>
        /// The Java reference and ownership are ignored here, whereas in Mono.Android this
        /// constructor wraps the existing Java object.
        /// </summary>
        protected Application(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        public virtual void OnCreate()
        {
        }
    }

    public class Activity
    {
        public Android.Content.Res.Resources Resources { get; } = new Android.Content.Res.Resources();

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        /// <summary>What Android does to show an activity: create it, then start it.</summary>
        public static TActivity Launch<TActivity>(Bundle savedInstanceState = null) where TActivity : Activity, new()
        {
            var activity = new TActivity();
            activity.OnCreate(savedInstanceState);
            activity.OnStart();
            return activity;
        }
    }
}

namespace Xamarin.Forms
{
    using Android.App;
    using Android.OS;
    using Xamarin.Forms.Platform.Android;

    public static class Forms
    {
        public static bool IsInitialized { get; private set; }

        /// <summary>The platform's part of start-up, done headless.</summary>
        public static void Init(Activity activity, Bundle bundle)
        {
            Device.PlatformServices = new HeadlessPlatformServices();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<Internals.ISystemResourcesProvider, HeadlessSystemResources>();
            IsInitialized = true;
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    using System.Collections.Generic;
    using System.IO;
    using System.Net.Http;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using global::Android.App;
    using Xamarin.Forms.Internals;

    public class FormsAppCompatActivity : Activity
    {
        protected void LoadApplication(Xamarin.Forms.Application application)
        {
            if (!Forms.IsInitialized) throw new InvalidOperationException("Call Forms.Init before LoadApplication.");
            // The screen shows the application's main page: it appears, as the one it replaces disappears.
            var shown = application.MainPage;
            application.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName != nameof(Xamarin.Forms.Application.MainPage)) return;
                shown?.SendDisappearing();
                shown = application.MainPage;
                if (shown is NavigationPage navigation)
                {
                    navigation.Pushed += (s, e) => { navigation.Navigation.NavigationStack[navigation.Navigation.NavigationStack.Count - 2].SendDisappearing(); e.Page.SendAppearing(); };
                    navigation.Popped += (s, e) => { e.Page.SendDisappearing(); navigation.CurrentPage.SendAppearing(); };
                }
                shown?.SendAppearing();
            };
            application.SendStart();
        }
    }

    internal class HeadlessSystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    internal class HeadlessTicker : Ticker
    {
        private Timer _timer;

        protected override void EnableTimer() => _timer = new Timer(_ => SendSignals(), null, 0, 16);

        protected override void DisableTimer() => _timer?.Dispose();
    }

    /// <summary>Main-thread work runs at once; sizes are Android's default text sizes; nothing is drawn.</summary>
    internal class HeadlessPlatformServices : IPlatformServices
    {
        private static readonly Dictionary<NamedSize, double> NamedSizes = new Dictionary<NamedSize, double>
        {
            { NamedSize.Default, 14 }, { NamedSize.Micro, 10 }, { NamedSize.Small, 14 }, { NamedSize.Medium, 17 },
            { NamedSize.Large, 22 }, { NamedSize.Body, 16 }, { NamedSize.Header, 14 }, { NamedSize.Title, 24 },
            { NamedSize.Subtitle, 16 }, { NamedSize.Caption, 12 }
        };

        public bool IsInvokeRequired => false;
        public OSAppTheme RequestedTheme => OSAppTheme.Light;
        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action) => action();
        public Ticker CreateTicker() => new HeadlessTicker();
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            using (var md5 = MD5.Create())
            {
                var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(input));
                return BitConverter.ToString(hash).Replace("-", string.Empty).ToLowerInvariant();
            }
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => NamedSizes[size];
        public Color GetNamedColor(string name) => Color.Default;
        /// <summary>
        /// The cancellation token is not passed on here, unlike Xamarin.Forms on Android, which
        /// hands it to the HTTP request; each call also makes its own HttpClient.
        /// </summary>
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => new HttpClient().GetStreamAsync(uri);
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new PlatformNotSupportedException("This host has no isolated storage.");
        public void OpenUriAction(Uri uri) => throw new PlatformNotSupportedException("This host has no browser.");
        public void QuitApplication() => throw new PlatformNotSupportedException("This host has no activity to finish.");
        /// <summary>
        /// Every view measures zero by zero here, whereas Xamarin.Forms on Android measures the
        /// native view against the constraints.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(Size.Zero);

        /// <summary>
        /// Callbacks run on a thread-pool timer here, not on the main thread as in Xamarin.Forms on
        /// Android; a false return disposes the timer, so no further ticks follow.
        /// </summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => { if (!callback()) timer.Dispose(); }, null, interval, interval);
        }
    }
}
