// Stand-in for Android's Android.App.Application (Mono.Android): the app's process-wide object, created once per process.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.App
{
    public class Application : Context
    {
        internal Application() { }

        protected Application(IntPtr javaReference, JniHandleOwnership transfer) { }

        public virtual void OnCreate() { }
    }
}
