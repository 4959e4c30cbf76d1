// Stand-in for Android's window manager and permission controller: the dialogs showing, the system permission prompt and the granted permissions.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content.PM;

namespace AndroidStandIn
{
    public static partial class Device
    {
        static readonly List<Dialog> dialogs = new List<Dialog>();
        static readonly HashSet<string> granted = new HashSet<string>(), denied = new HashSet<string>();
        static Prompt prompt;

        sealed class Prompt
        {
            internal Activity Activity;
            internal string[] Permissions;
            internal int Code;
        }

        /// <summary>The dialog on top of the top activity, or null.</summary>
        public static Dialog TopDialog { get { lock (gate) return dialogs.LastOrDefault(d => d.Owner == stack.LastOrDefault()); } }

        static bool ProgressShowing { get { lock (gate) return dialogs.Any(d => d is ProgressDialog); } }

        internal static void ShowDialog(Dialog dialog)
        {
            lock (gate)
            {
                if (dialogs.Contains(dialog)) return;
                dialogs.Add(dialog);
            }
            if (dialog is ProgressDialog p) Report("PROGRESS: " + p.Title + " / " + p.Message);
            else if (dialog is AlertDialog { Message: not null } a) Report("DIALOG: " + a.Message);
        }

        internal static bool HideDialog(Dialog dialog)
        {
            lock (gate)
                if (!dialogs.Remove(dialog)) return false;
            if (dialog is ProgressDialog p) Report("PROGRESS hidden: " + p.Message);
            return true;
        }

        static string PermissionsFile => Path.Combine(Dir, "permissions.txt");

        // permissions.txt: one "granted NAME" or "denied NAME" a line.
        static void LoadPermissions()
        {
            lock (gate)
            {
                granted.Clear();
                denied.Clear();
                if (!File.Exists(PermissionsFile)) return;
                foreach (string line in File.ReadAllLines(PermissionsFile))
                {
                    string[] p = line.Split(' ', 2);
                    if (p.Length == 2) (p[0] == "granted" ? granted : denied).Add(p[1]);
                }
            }
        }

        static void SavePermissions() =>
            File.WriteAllLines(PermissionsFile, granted.Select(p => "granted " + p).Concat(denied.Select(p => "denied " + p)));

        internal static bool IsGranted(string permission) { lock (gate) return granted.Contains(permission); }

        /// <summary>
        /// The result is true for any permission ever denied and not since granted, with no "don't
        /// ask again" state; Android returns false once the user has asked not to be asked again.
        /// </summary>
        internal static bool ShowRationale(string permission) { lock (gate) return denied.Contains(permission) && !granted.Contains(permission); }

        internal static void RequestPermissions(Activity activity, string[] permissions, int code) => Post(() =>
        {
            var request = new Prompt { Activity = activity, Permissions = permissions, Code = code };
            if (permissions.All(IsGranted)) Answer(request, true);
            else lock (gate) prompt = request;
        });

        // allow: grants what the manifest declares (the rest is denied); deny: denies all not yet granted.
        static void Answer(Prompt request, bool allow)
        {
            var declared = XDocument.Load(ManifestPath).Root.Elements("uses-permission").Select(e => (string)e.Attribute(AndroidNs + "name")).ToHashSet();
            Permission[] results;
            lock (gate)
            {
                if (prompt == request) prompt = null;
                results = request.Permissions.Select(p =>
                {
                    if (!granted.Contains(p) && allow && declared.Contains(p))
                    {
                        granted.Add(p);
                        denied.Remove(p);
                    }
                    else if (!granted.Contains(p)) denied.Add(p);
                    return granted.Contains(p) ? Permission.Granted : Permission.Denied;
                }).ToArray();
                SavePermissions();
            }
            if (Stack.Contains(request.Activity)) request.Activity.GrantResult(request.Code, request.Permissions, results);
        }
    }
}
