// Stand-in for Android.Content.ContentValues (Mono.Android): column values for an insert or update.
using System.Collections.Generic;

namespace Android.Content
{
    public sealed class ContentValues : Java.Lang.Object
    {
        // Column name -> value (null, string or long); a later Put replaces an earlier one.
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public void Put(string key, string value) => Values[key] = value;

        public void Put(string key, int value) => Values[key] = (long)value;
    }
}
