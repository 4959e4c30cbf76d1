// Stand-in for Android's activity manager: the back stack, starting, pausing and finishing activities, results, system screens.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Provider;

namespace AndroidStandIn
{
    public static partial class Device
    {
        static readonly List<Activity> stack = new List<Activity>();

        /// <summary>The activity on top of the back stack (a SystemScreen for system apps), or null.</summary>
        public static Activity Top { get { lock (gate) return stack.LastOrDefault(); } }

        /// <summary>The activity stack, bottom first.</summary>
        internal static Activity[] Stack { get { lock (gate) return stack.ToArray(); } }

        /// <summary>Starts the [Activity(MainLauncher = true)] activity, as tapping the app icon does, and waits.</summary>
        public static void Launch()
        {
            Type main = App.GetTypes().First(t => t.GetCustomAttributes(typeof(ActivityAttribute), false)
                .Cast<ActivityAttribute>().Any(a => a.MainLauncher));
            Start(main);
        }

        /// <summary>Starts an activity of the given type and waits.</summary>
        public static void Start(Type activity)
        {
            StartActivity(Application, new Intent(Application, activity), -1);
            Wait();
        }

        internal static void StartActivity(Context from, Intent intent, int requestCode) =>
            Post(() => Open(from as Activity, intent, requestCode));

        /// <summary>
        /// An intent nothing handles throws InvalidOperationException here, unlike Android, which
        /// throws ActivityNotFoundException.
        /// </summary>
        static void Open(Activity caller, Intent intent, int requestCode)
        {
            Activity activity;
            Top?.Pause();
            if (intent.Component != null && typeof(Activity).IsAssignableFrom(intent.Component))
            {
                if (intent.Flags.HasFlag(ActivityFlags.ClearTop))
                {
                    int found;
                    lock (gate) found = stack.FindLastIndex(a => a.GetType() == intent.Component);
                    if (found >= 0)
                        while (Stack.Length > found) Remove(Top);
                }
                activity = (Activity)Activator.CreateInstance(intent.Component, true);
            }
            else if (intent.Action == Settings.ActionLocationSourceSettings)
                activity = new SystemScreen("Location settings", null);
            else if (intent.Action == MediaStore.ActionImageCapture)
                activity = new SystemScreen("Camera", (intent.GetParcelableExtra(MediaStore.ExtraOutput) as Android.Net.Uri)?.Path);
            else
                throw new InvalidOperationException("No Activity found to handle " + intent);
            activity.Attach(Application, intent, caller, requestCode);
            lock (gate) stack.Add(activity);
            activity.Create();
            if (Top == activity) activity.Resume();
        }

        internal static void Finish(Activity activity)
        {
            if (!OnUiThread)
            {
                Post(() => Finish(activity));
                return;
            }
            bool wasTop;
            lock (gate)
            {
                if (!stack.Contains(activity)) return;
                wasTop = stack[^1] == activity;
            }
            if (wasTop) activity.Pause();
            Remove(activity);
            activity.DeliverResult();
            if (wasTop) Top?.Resume();
        }

        static void Remove(Activity activity)
        {
            lock (gate)
            {
                stack.Remove(activity);
                dialogs.RemoveAll(d => d.Owner == activity);
                if (prompt?.Activity == activity) prompt = null;
            }
            activity.IsFinishing = true;
            activity.Destroy();
        }
    }
}
