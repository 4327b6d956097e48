// Plays Android's part and no more: creates the application, then creates and starts the main
// activity, and prints the page that is then on screen.
using System;
using Android.App;
using Android.Runtime;
using DaldeLio.Droid;
using Xamarin.Forms;

var application = new MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
application.OnCreate();
Activity.Launch<MainActivity>();

var page = Xamarin.Forms.Application.Current.MainPage;
if (page is NavigationPage navigation) page = navigation.CurrentPage;
Console.WriteLine($"On screen: {page.GetType().Name} \"{page.Title}\"");
