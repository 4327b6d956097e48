using System;
using Android.App;
using Android.OS;
using Android.Runtime;
using Shared.Core.Utilities;
using Xamarin.Forms.Platform.Android;

namespace Shared.Core.Droid
{
    public class BaseApplication : Application
    {
        protected BaseApplication(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }

    /// <summary>Sets up Xamarin.Forms and the screen size before the app's activity loads its application.</summary>
    public class BaseActivity : FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            Xamarin.Forms.Forms.Init(this, bundle);
            Utils.DeviceWidth = (int)(Resources.DisplayMetrics.WidthPixels / Resources.DisplayMetrics.Density);
        }
    }

    /// <summary>The splash screen: the launch theme's window, shown while the app starts.</summary>
    public class SplashActivity : Activity
    {
    }
}
