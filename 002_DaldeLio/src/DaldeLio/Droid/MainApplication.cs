/*
 * Android application class that sets the app label, names SplashActivity as the manage-space
 * screen, and supplies Google Maps key metadata.
 */
using System;
using Android.App;
using Android.OS;
using Android.Runtime;
using Shared.Core.Droid;

namespace DaldeLio.Droid
{
    [Application(Label = "City Ride", ManageSpaceActivity = typeof(SplashActivity))]
    [MetaData("com.google.android.maps.v2.API_KEY", Value = "YOUR_GOOGLE_MAPS_API_KEY")]
    public class MainApplication : BaseApplication
    {

        /// <summary>
        /// Xamarin.Android calls this JNI constructor when it creates the managed object, so it
        /// only forwards to the base.
        /// </summary>
        public MainApplication(IntPtr handle, JniHandleOwnership transer)
          : base(handle, transer)
        {

        }
    }
}
