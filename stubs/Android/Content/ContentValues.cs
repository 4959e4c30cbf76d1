// Stand-in for Android.Content.ContentValues (Mono.Android): column values for an insert or update.
using System.Collections.Generic;

namespace Android.Content
{
    public sealed class ContentValues : Java.Lang.Object
    {
        // Column name -> value (null, string, long, double or byte[]; a bool is stored as 1 or 0, as SQLite gets it); a later Put replaces an earlier one.
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public void Put(string key, string value) => Values[key] = value;

        public void Put(string key, int value) => Values[key] = (long)value;

        public void Put(string key, long value) => Values[key] = value;

        public void Put(string key, short value) => Values[key] = (long)value;

        public void Put(string key, sbyte value) => Values[key] = (long)value;

        public void Put(string key, float value) => Values[key] = (double)value;

        public void Put(string key, double value) => Values[key] = value;

        public void Put(string key, bool value) => Values[key] = value ? 1L : 0L;

        public void Put(string key, byte[] value) => Values[key] = value;
    }
}
