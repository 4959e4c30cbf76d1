// Stand-in for the phone's display: the current screen as text (activity, visible views in layout order, dialogs, system screens).
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Views;
using Android.Widget;

namespace AndroidStandIn
{
    public static partial class Device
    {
        /// <summary>The current screen as text, one line per visible view, dialog or prompt.</summary>
        public static string Screen() => Invoke(() =>
        {
            var s = new StringBuilder();
            Activity top = Top;
            if (!Alive) s.AppendLine("== (app not running) ==");
            else if (top == null) s.AppendLine("== (home screen) ==");
            else if (top is SystemScreen system)
            {
                s.AppendLine("== " + system.Name + " ==");
                if (system.Name == "Camera") s.AppendLine("  output: " + system.Output + "   (photo PATH / cancel)");
                else s.AppendLine("  gps: " + (GpsOn ? "on" : "off") + "   network: " + (NetworkOn ? "on" : "off") + "   (gps on|off, network on|off, back)");
            }
            else
            {
                var label = top.GetType().GetCustomAttributes(typeof(ActivityAttribute), false).Cast<ActivityAttribute>().FirstOrDefault()?.Label;
                s.AppendLine("== " + top.GetType().Name + (label != null ? " \"" + label + "\"" : "") + " ==");
                Views(s, top.Content, "  ");
                List<Dialog> shown;
                lock (gate) shown = dialogs.Where(d => d.Owner == top).ToList();
                foreach (Dialog d in shown) DescribeDialog(s, d);
            }
            lock (gate)
                if (prompt != null && prompt.Activity == top)
                    s.AppendLine("  [permission prompt] Allow the app: " + string.Join(", ", prompt.Permissions.Select(p => p.Substring(p.LastIndexOf('.') + 1))) + "   (allow / deny)");
            return s.ToString();
        });

        static void DescribeDialog(StringBuilder s, Dialog d)
        {
            var alert = d as AlertDialog;
            string buttons = alert == null || d is ProgressDialog ? "" : "   " + string.Join(" ", alert.Buttons.Values.Select(b => "[" + b.Label + "]"));
            if (d is ProgressDialog) s.AppendLine("  [progress] " + d.Title + " / " + alert.Message);
            else if (d is DatePickerDialog picker) s.AppendLine("  [date picker] " + picker.Date.ToString("yyyy-MM-dd") + buttons);
            else if (alert != null) s.AppendLine("  [dialog] " + (d.Title != null ? d.Title + ": " : "") + alert.Message + buttons);
            else
            {
                s.AppendLine("  [dialog]" + (d.Title != null ? " " + d.Title : ""));
                Views(s, d.Content, "    ");
            }
        }

        static void Views(StringBuilder s, View view, string indent)
        {
            if (view == null || view.Visibility != ViewStates.Visible) return;
            if (view is ViewGroup group and not AdapterView)
            {
                foreach (View child in group.Children) Views(s, child, indent);
                return;
            }
            s.Append(indent).Append(view.IdName ?? "-").Append(' ').Append(view.GetType().Name).Append(view.HasFocus ? "*" : "").Append(": ");
            if (view is CompoundButton check) s.Append(check.Checked ? "(x) " : "( ) ");
            if (view is TextView text)
            {
                bool password = (view as EditText)?.InputType?.Contains("assword") == true;
                s.Append(text.Text.Length == 0 && !string.IsNullOrEmpty(text.Hint) ? "hint \"" + text.Hint + "\""
                    : "\"" + (password ? new string('*', text.Text.Length) : text.Text) + "\"");
            }
            else if (view is ImageView image)
                s.Append(image.Bitmap != null ? "[image " + image.Bitmap.ByteCount + " bytes]" : "[" + (image.Src ?? "no image") + "]");
            if (!view.Enabled) s.Append(" (disabled)");
            if (view is AdapterView list)
            {
                IAdapter adapter = list.RowAdapter;
                // Every row of the adapter is built with GetView and no convertView, whereas an
                // Android ListView or Spinner builds only the rows that fit on screen and hands
                // back recycled views.
                var rows = Enumerable.Range(0, adapter?.Count ?? 0).Select(i => Row(adapter.GetView(i, null, list))).ToList();
                if (view is Spinner spinner)
                    s.Append(spinner.SelectedItemPosition >= 0 ? "\"" + rows[spinner.SelectedItemPosition] + "\" (row " + spinner.SelectedItemPosition + ")" : "(empty)")
                     .Append("  rows: ").Append(string.Join(" | ", rows.Select((r, i) => i + "=" + r)));
                else
                {
                    s.Append(rows.Count + " rows");
                    for (int i = 0; i < rows.Count; i++) s.AppendLine().Append(indent).Append("  [").Append(i).Append("] ").Append(rows[i]);
                }
            }
            s.AppendLine();
        }

        // A list row as text: the texts of its visible TextViews.
        static string Row(View row)
        {
            var texts = new List<string>();
            row?.Find(v => { if (v is TextView t && v.Shown) texts.Add(t.Text); return false; });
            return string.Join(" | ", texts);
        }
    }
}
