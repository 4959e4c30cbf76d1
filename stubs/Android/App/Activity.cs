// Stand-in for Android's Android.App.Activity (Mono.Android): a screen with a layout, lifecycle callbacks, results and permissions.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidStandIn;

namespace Android.App
{
    public class Activity : Context
    {
        readonly List<(int Code, Result Result, Intent Data)> results = new List<(int, Result, Intent)>();
        Activity caller;
        int requestCode = -1;
        Window window;
        FragmentManager fragmentManager;
        LayoutInflater layoutInflater;

        public Application Application { get; private set; }

        public Intent Intent { get; set; }

        public Window Window => window ??= new Window();

        public FragmentManager FragmentManager => fragmentManager ??= new FragmentManager(this);

        public LayoutInflater LayoutInflater => layoutInflater ??= new LayoutInflater(this);

        internal View Content { get; private set; }

        internal Result ResultCode { get; set; } = Result.Canceled;

        // True once the device has finished (removed) this activity.
        public bool IsFinishing { get; internal set; }

        protected virtual void OnCreate(Bundle savedInstanceState) { }

        protected virtual void OnResume() { }

        protected virtual void OnPause() { }

        protected virtual void OnDestroy() { }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults) { }

        public void SetContentView(int layoutResID) => Content = LayoutInflater.Inflate(layoutResID, null);

        public T FindViewById<T>(int id) where T : View => Content?.FindViewById<T>(id);

        public bool RequestWindowFeature(WindowFeatures featureId) => Window.RequestFeature(featureId);

        public void StartActivityForResult(Intent intent, int requestCode) => Device.StartActivity(this, intent, requestCode);

        public void Finish() => Device.Finish(this);

        public void RunOnUiThread(Action action) => Device.RunOnUi(action);

        public bool ShouldShowRequestPermissionRationale(string permission) => Device.ShowRationale(permission);

        public void RequestPermissions(string[] permissions, int requestCode) => Device.RequestPermissions(this, permissions, requestCode);

        internal void Attach(Application application, Intent intent, Activity caller, int requestCode)
        {
            Application = application;
            Intent = intent;
            this.caller = caller;
            this.requestCode = requestCode;
        }

        /// <summary>
        /// OnCreate always gets a null bundle in this stub, while Android passes the saved state
        /// when the activity is recreated.
        /// </summary>
        internal void Create() => OnCreate(null);

        // Becoming the top activity again: pending results first, then OnResume, as on Android.
        internal void Resume()
        {
            var pending = results.ToArray();
            results.Clear();
            foreach (var r in pending) OnActivityResult(r.Code, r.Result, r.Data);
            OnResume();
        }

        internal void Pause() => OnPause();

        internal void Destroy() => OnDestroy();

        /// <summary>
        /// The result data is always null in this stub, unlike Android, which hands the caller the
        /// Intent given to SetResult.
        /// </summary>
        internal void DeliverResult()
        {
            if (caller != null && requestCode >= 0) caller.results.Add((requestCode, ResultCode, null));
        }

        internal void GrantResult(int code, string[] permissions, Permission[] grants) => OnRequestPermissionsResult(code, permissions, grants);
    }
}
