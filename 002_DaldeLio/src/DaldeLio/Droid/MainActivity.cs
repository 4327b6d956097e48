/*
 * Android activity that runs base setup, then loads a new App so the shared UI takes over.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Shared.Core.Droid;

namespace DaldeLio.Droid
{
    public class MainActivity : BaseActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            LoadApplication(new App());
        }
    }
}
