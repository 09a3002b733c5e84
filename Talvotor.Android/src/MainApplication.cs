using Android.Runtime;
using MvvmCross.Platforms.Android.Views;

namespace Talvotor.Android;

/// <summary>
/// The application Android starts first: its OnCreate runs the Setup.
/// </summary>
[Application]
public class MainApplication : MvxAndroidApplication<Setup, Talvotor.Core.App>
{
    public MainApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
    {
    }
}
