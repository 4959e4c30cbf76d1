// Stand-in for the Android device itself: its folder, settings, app process, UI thread, event log and resources.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Runtime;

namespace AndroidStandIn
{
    public static partial class Device
    {
        internal static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

        static readonly object gate = new object();
        static readonly List<string> events = new List<string>();
        static readonly Dictionary<string, Dictionary<int, string>> resources = new Dictionary<string, Dictionary<int, string>>();
        static string dir;
        static UiThread current;
        static int lastPid = 4000;

        /// <summary>The device folder (setting DEVICE_DIR, default ./device): databases/, sdcard/, permissions.txt.</summary>
        public static string Dir
        {
            get
            {
                string d = dir ??= Path.GetFullPath(System.Environment.GetEnvironmentVariable("DEVICE_DIR") ?? "device");
                Directory.CreateDirectory(d);
                return d;
            }
        }

        public static bool GpsOn { get; set; } = true;

        public static bool NetworkOn { get; set; } = true;

        /// <summary>True on the console: Process.KillProcess ends the .NET process. False (tests): the app process is only marked dead.</summary>
        public static bool ExitOnKill { get; set; }

        /// <summary>Where reported events are printed as they happen (the console sets Console.Out).</summary>
        public static TextWriter Echo { get; set; }

        public static string ManifestPath => Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml");

        public static Assembly App { get; private set; }

        public static Application Application { get; private set; }

        /// <summary>False once the app process was killed (or before Boot).</summary>
        public static bool Alive => current != null && !current.Dead;

        /// <summary>Toasts, HUD messages, progress dialogs, crashes, in order, since Boot.</summary>
        public static string[] Events { get { lock (events) return events.ToArray(); } }

        internal static int Pid => current?.Pid ?? 0;

        internal static string PackageName => (string)XDocument.Load(ManifestPath).Root.Attribute("package");

        /// <summary>Starts a new app process: empty activity stack, no dialogs, no location listeners, a fresh Application.</summary>
        public static void Boot(Assembly app, string dir = null)
        {
            if (dir != null) Device.dir = Path.GetFullPath(dir);
            current?.Kill();
            lock (gate)
            {
                stack.Clear();
                dialogs.Clear();
                prompt = null;
                resources.Clear();
            }
            lock (events) events.Clear();
            LoadPermissions();
            Android.Locations.LocationManager.ResetListeners();
            App = app;
            current = new UiThread(++lastPid);
            Invoke(() =>
            {
                Type type = app.GetTypes().FirstOrDefault(t => typeof(Application).IsAssignableFrom(t) && t.IsDefined(typeof(ApplicationAttribute)));
                Application = type == null ? new Application()
                    : (Application)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                        new object[] { IntPtr.Zero, JniHandleOwnership.DoNotTransfer }, null);
                Application.OnCreate();
                return 0;
            });
        }

        /// <summary>Queues an action onto the UI thread of the calling code's app process.</summary>
        public static void Post(Action action) => (UiThread.Owner.Value ?? current)?.Post(action);

        internal static bool OnUiThread => current != null && current.IsCurrent;

        internal static void RunOnUi(Action action)
        {
            if (OnUiThread) action();
            else Post(action);
        }

        /// <summary>Runs f on the UI thread and waits for its result; exceptions come back to the caller.</summary>
        internal static T Invoke<T>(Func<T> f)
        {
            UiThread ui = current;
            if (ui == null || ui.Dead || ui.IsCurrent) return f();
            T result = default;
            Exception error = null;
            using var done = new ManualResetEventSlim();
            ui.Post(() =>
            {
                try { result = f(); }
                catch (Exception e) { error = e; }
                finally { done.Set(); }
            });
            var clock = Stopwatch.StartNew();
            while (!done.Wait(50))
            {
                if (ui.Dead) return f();
                if (clock.ElapsedMilliseconds > 60000) throw new TimeoutException("The UI thread is busy.");
            }
            if (error != null) throw error;
            return result;
        }

        /// <summary>Records an event (toast, HUD, progress dialog...) and prints it on Echo.</summary>
        public static void Report(string line)
        {
            if ((UiThread.Owner.Value ?? current)?.Dead == true) return;
            lock (events) events.Add(line);
            Echo?.WriteLine(line);
        }

        internal static void Crash(Exception e)
        {
            if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
            Report("CRASH: " + e.GetType().FullName + ": " + e.Message);
            Console.Error.WriteLine("FATAL EXCEPTION: main" + System.Environment.NewLine + e);
        }

        /// <summary>Waits until the UI queue has stayed empty with no progress dialog or splash showing for a moment (at most timeoutMs).</summary>
        public static bool Wait(int timeoutMs = 20000)
        {
            var clock = Stopwatch.StartNew();
            long quietSince = -1;
            while (clock.ElapsedMilliseconds < timeoutMs)
            {
                UiThread ui = current;
                bool quiet = ui == null || ui.Dead || (ui.Idle && !ProgressShowing && !Splash);
                if (!quiet) quietSince = -1;
                else if (quietSince < 0) quietSince = clock.ElapsedMilliseconds;
                else if (clock.ElapsedMilliseconds - quietSince >= 150) return true;
                Thread.Sleep(10);
            }
            return false;
        }

        // The launcher activity on top with no dialog open is a splash screen: the user waits until it hands on.
        static bool Splash => TopDialog == null && Top?.GetType().GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true;

        /// <summary>Process.KillProcess: the app process ends (console: the program exits).</summary>
        internal static void Kill()
        {
            UiThread ui = UiThread.Owner.Value ?? current;
            if (ui == null || ui.Dead) return;
            if (ExitOnKill)
            {
                Echo?.WriteLine("Process " + ui.Pid + " killed: the app has ended.");
                Echo?.Flush();
                System.Environment.Exit(0);
            }
            ui.Kill();
            lock (gate)
            {
                if (ui == current)
                {
                    stack.Clear();
                    dialogs.Clear();
                    prompt = null;
                }
            }
            // The code that called KillProcess never runs on: its thread is parked for good.
            Thread.CurrentThread.IsBackground = true;
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>Name of the const in the app's Resource.&lt;kind&gt; ("Layout", "Id", "Raw", "Drawable") with that value, or null.</summary>
        public static string ResourceName(string kind, int id)
        {
            lock (gate)
            {
                if (!resources.TryGetValue(kind, out var map))
                {
                    Type type = App?.GetTypes().FirstOrDefault(t => t.Name == "Resource" && t.GetNestedType("Layout") != null)?.GetNestedType(kind);
                    map = new Dictionary<int, string>();
                    foreach (FieldInfo f in type?.GetFields(BindingFlags.Public | BindingFlags.Static) ?? new FieldInfo[0])
                        if (f.IsLiteral && f.FieldType == typeof(int)) map.TryAdd((int)f.GetRawConstantValue(), f.Name);
                    resources[kind] = map;
                }
                return map.TryGetValue(id, out string name) ? name : null;
            }
        }

        internal static int ResourceId(string kind, string name)
        {
            ResourceName(kind, 0);
            lock (gate) return resources[kind].FirstOrDefault(p => p.Value == name).Key;
        }
    }
}
