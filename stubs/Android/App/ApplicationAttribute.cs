// Stand-in for Android's Android.App.ApplicationAttribute (Mono.Android): marks the app's Application class.
using System;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute { }
}
