// Stand-in for the phone's user: the console commands (type, tap, pick, press, date, allow/deny, photo/cancel, back, gps, network, fix, wait, screen).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;

namespace AndroidStandIn
{
    public static partial class Device
    {
        /// <summary>Runs one console command as the user would, then waits (see Wait; false if the device stayed busy).
        /// Throws ArgumentException when the command cannot be done on the current screen.</summary>
        public static bool Command(string line)
        {
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return true;
            string rest = words.Length > 1 ? words[1].Trim() : "";
            Action action = Invoke(() => Resolve(words[0].ToLowerInvariant(), rest));
            if (action != null) Post(action);
            return Wait();
        }

        /// <summary>The view with that android:id in the top dialog, else in the top activity, or null.</summary>
        public static T Find<T>(string id) where T : View
        {
            View found = TopDialog?.Content?.Find(v => v.IdName == id) ?? Top?.Content?.Find(v => v.IdName == id);
            return (T)found;
        }

        // Runs on the UI thread: checks the command against the screen and returns what the user's action does.
        static Action Resolve(string verb, string rest)
        {
            string[] args = rest.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            string first = args.ElementAtOrDefault(0), second = args.ElementAtOrDefault(1) ?? "";
            switch (verb)
            {
                case "type":
                    var edit = Target<EditText>(first);
                    if (!edit.Focusable) throw new ArgumentException(first + " does not take typing");
                    return () => { edit.RequestFocus(); edit.Text = second; };
                case "tap":
                    var view = Target<View>(first);
                    return view.Tap;
                case "pick":
                    var spinner = Target<Spinner>(first);
                    int count = spinner.Adapter?.Count ?? 0;
                    if (!int.TryParse(second, out int row) || row < 0 || row >= count)
                        throw new ArgumentException(first + " has rows 0.." + (count - 1));
                    return () => spinner.SetSelection(row);
                case "press":
                    var alert = TopDialog as AlertDialog ?? throw new ArgumentException("no dialog with buttons");
                    var button = alert.Buttons.FirstOrDefault(b => string.Equals(b.Value.Label, rest, StringComparison.OrdinalIgnoreCase));
                    if (button.Value.Label == null) throw new ArgumentException("no button " + rest);
                    return () => alert.Press(button.Key);
                case "date":
                    var picker = TopDialog as DatePickerDialog ?? throw new ArgumentException("no date picker");
                    if (!DateTime.TryParseExact(rest, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date))
                        throw new ArgumentException("date YYYY-MM-DD");
                    return () => picker.Pick(date);
                case "allow":
                case "deny":
                    Prompt request = prompt ?? throw new ArgumentException("no permission prompt");
                    return () => Answer(request, verb == "allow");
                case "photo":
                    var camera = Top as SystemScreen;
                    if (camera?.Name != "Camera" || camera.Output == null) throw new ArgumentException("the camera is not open with an output file");
                    string source = Path.GetFullPath(rest);
                    if (!File.Exists(source)) throw new ArgumentException("no file " + source);
                    return () =>
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(camera.Output));
                        File.Copy(source, camera.Output, true);
                        camera.ResultCode = Result.Ok;
                        Finish(camera);
                    };
                case "cancel":
                    if ((Top as SystemScreen)?.Name != "Camera") throw new ArgumentException("the camera is not open");
                    return () => Finish(Top);
                case "back":
                    return Back;
                case "gps":
                    GpsOn = OnOff(rest);
                    return null;
                case "network":
                    NetworkOn = OnOff(rest);
                    return null;
                case "fix":
                    if (args.Length < 2 || !double.TryParse(first, NumberStyles.Float, CultureInfo.InvariantCulture, out double lat)
                        || !double.TryParse(second, NumberStyles.Float, CultureInfo.InvariantCulture, out double lon))
                        throw new ArgumentException("fix LAT LONG");
                    return () => Android.Locations.LocationManager.DeliverFix(lat, lon);
                case "wait":
                case "screen":
                    return null;
                default:
                    throw new ArgumentException("unknown command " + verb);
            }
        }

        // A view the user can reach: an open dialog or prompt covers the activity behind it.
        static T Target<T>(string id) where T : View
        {
            if (prompt != null) throw new ArgumentException("the permission prompt is open (allow / deny)");
            Dialog dialog = TopDialog;
            if (dialog != null && dialog.Content == null) throw new ArgumentException("a dialog is open (press a button or back)");
            View view = (dialog?.Content ?? Top?.Content)?.Find(v => v.IdName == id);
            if (view == null || !view.Shown) throw new ArgumentException("no view " + id + " on the screen");
            if (view is not T found) throw new ArgumentException(id + " is a " + view.GetType().Name + ", not a " + typeof(T).Name);
            if (!view.Enabled) throw new ArgumentException(id + " is disabled");
            return found;
        }

        static bool OnOff(string value) => value == "on" || (value == "off" ? false : throw new ArgumentException("on or off"));

        // The back key: answers a permission prompt with deny, cancels a dialog (not a progress dialog), else finishes the top activity.
        static void Back()
        {
            // The back key never closes a ProgressDialog here, unlike Android, where back cancels
            // any dialog left cancelable, which a ProgressDialog is by default.
            Prompt request;
            lock (gate) request = prompt;
            if (request != null) Answer(request, false);
            else if (TopDialog is Dialog dialog) { if (dialog is not ProgressDialog) dialog.Dismiss(); }
            else if (Top != null) Finish(Top);
        }
    }
}
