/*
 * Gathers device and build details as strings for a login-history record. Each getter catches its
 * own exceptions and falls back to a placeholder: an empty string, "?" or "Unavailable". As a
 * result, callers can fill record fields without try blocks. The kernel getter reads and parses
 * /proc/version; the others read Android build constants or the package manager.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

namespace QuateNo
{
    public class LogCollector
    {
        /// <summary>
        /// Build.VERSION.Codename is "REL" on release builds; an exception leaves the empty
        /// default.
        /// </summary>
        public static String GetcodeName()
        {
            String strCodeName = string.Empty;
            try
            {
                strCodeName = Android.OS.Build.VERSION.Codename;
            }
            catch (Exception ex) { }
            return strCodeName;
        }

        /// <summary>
        /// Build.VERSION.Sdk is the API level as a numeric string, e.g. "23".
        /// </summary>
        public static String GetsdkName()
        {
            String strSdkName = string.Empty;
            try
            {
                strSdkName = Android.OS.Build.VERSION.Sdk;
            }
            catch (Exception ex) { }
            return strSdkName;
        }

        /// <summary>
        /// SdkInt is the BuildVersionCodes enum, so ToString yields its member name (e.g. "M" for
        /// 23), or the bare number when no member matches.
        /// </summary>
        public static String GetsdkNum()
        {
            String strSdkNum = string.Empty;
            try {
                strSdkNum = Android.OS.Build.VERSION.SdkInt.ToString();
            }
            catch (Exception ex) { }
            return strSdkNum;
        }    

        /// <summary>
        /// Formats as "VersionName (VersionCode)", e.g. "1.2 (5)"; a failed package lookup leaves
        /// "?".
        /// </summary>
        public static String GetVersionNumber(Context context)
        {
            String version = "?";
            try
            {
                PackageInfo packageInfo = context.PackageManager.GetPackageInfo(context.PackageName, 0);
                version = packageInfo.VersionName + " (" + packageInfo.VersionCode + ")";
            }
            catch (Exception e) { }
            return version;
        }

        /// <summary>
        /// Returns three lines: kernel release, then build user@host and build number, then the
        /// remaining text. Any failure, such as an unreadable file or a null first line reaching
        /// the matcher, returns "Unavailable".
        /// </summary>
        public static String GetKernelVersion()
        {
            try
            {
                String rawKernelVersion;
                Java.IO.BufferedReader br = new Java.IO.BufferedReader(new Java.IO.FileReader("/proc/version"), 256);
                try
                {
                    rawKernelVersion = br.ReadLine();
                }
                finally
                {
                    // Closing in finally releases the file even when ReadLine throws.
                    br.Close();
                }

                // The groups capture, in order: the release after two leading words, the build
                // user with an optional host cut at the first dot, a token after a skipped
                // parenthesised part, and everything after an optional PREEMPT.
                String PROC_VERSION_REGEX = "\\w+\\s+\\w+\\s+([^\\s]+)\\s+\\(([^\\s@]+(?:@[^\\s.]+)?)[^)]*\\)\\s+\\([^)]+\\)\\s+([^\\s]+)\\s+(?:PREEMPT\\s+)?(.+)";
                Java.Util.Regex.Pattern pattern = Java.Util.Regex.Pattern.Compile(PROC_VERSION_REGEX);
                Java.Util.Regex.Matcher matcher = pattern.Matcher(rawKernelVersion);

                if (!matcher.Matches())
                {
                    return "Unavailable";
                }
                else if (matcher.GroupCount() < 4)
                {
                    return "Unavailable";
                }
                else
                {
                    return (new System.Text.StringBuilder(matcher.Group(1))).Append("\n").Append(matcher.Group(2)).Append(" ").Append(matcher.Group(3)).Append("\n").Append(matcher.Group(4)).ToString();
                }
            }
            catch (Exception ex)
            {
                return "Unavailable";
            }
        }
    }
}
