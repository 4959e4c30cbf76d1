// Stand-in for Android's Android.Content.Intent (Mono.Android): names an activity class or an action, with flags and extras (data goes nowhere: no receiver reads it).
using System;
using System.Collections.Generic;
using Android.OS;

namespace Android.Content
{
    public class Intent : Java.Lang.Object
    {
        public const string ActionMediaScannerScanFile = "android.intent.action.MEDIA_SCANNER_SCAN_FILE";

        readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public Intent(string action) { Action = action; }

        /// <summary>
        /// The context is ignored here, while Android takes the component's package name from it.
        /// </summary>
        public Intent(Context packageContext, Type type) { Component = type; }

        public string Action { get; }

        public ActivityFlags Flags { get; private set; }

        internal Type Component { get; }

        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }

        public Intent SetData(Android.Net.Uri data) => this;

        public Intent PutExtra(string name, string value) { extras[name] = value; return this; }

        public Intent PutExtra(string name, IParcelable value) { extras[name] = value; return this; }

        public string GetStringExtra(string name) => extras.TryGetValue(name, out var v) ? v as string : null;

        public IParcelable GetParcelableExtra(string name) => extras.TryGetValue(name, out var v) ? v as IParcelable : null;

        public override string ToString() => "Intent { " + (Component?.Name ?? Action) + " }";
    }
}
