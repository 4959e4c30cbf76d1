// Stand-in for Android's SQLiteCursor (Mono.Android): the rows of a query, all read when the query ran.
using System.Collections.Generic;
using System.Globalization;
using Android.Database;

namespace AndroidStandIn
{
    public sealed class RowCursor : Java.Lang.Object, ICursor
    {
        readonly string[] columns;
        readonly List<object[]> rows;   // each value: null, long, double, string or byte[]
        int position = -1;

        internal RowCursor(string[] columns, List<object[]> rows)
        {
            this.columns = columns;
            this.rows = rows;
        }

        public bool MoveToFirst() => MoveTo(0);

        public bool MoveToNext() => MoveTo(position + 1);

        bool MoveTo(int target)
        {
            position = target < rows.Count ? target : rows.Count;
            return position < rows.Count;
        }

        // As SQLiteCursor: exact (case-sensitive) name, a "table." prefix ignored, the last of equal names wins.
        public int GetColumnIndex(string columnName)
        {
            columnName = columnName.Substring(columnName.LastIndexOf('.') + 1);
            return System.Array.LastIndexOf(columns, columnName);
        }

        public int GetInt(int columnIndex) => unchecked((int)GetLong(columnIndex));

        // NULL gives 0; text gives its leading integer ("2.5" -> 2, "x" -> 0), as SQLite's integer cast.
        public long GetLong(int columnIndex)
        {
            switch (rows[position][columnIndex])
            {
                case null: return 0;
                case long l: return l;
                case double d: return (long)d;
                case string s: return LeadingInteger(s);
                default: throw new System.InvalidCastException("Unable to convert BLOB to long");
            }
        }

        // NULL gives null; a real number is written as C's %g, as Android does.
        public string GetString(int columnIndex)
        {
            switch (rows[position][columnIndex])
            {
                case null: return null;
                case string s: return s;
                case long l: return l.ToString(CultureInfo.InvariantCulture);
                case double d: return d.ToString("g6", CultureInfo.InvariantCulture);
                default: throw new System.InvalidCastException("Unable to convert BLOB to string");
            }
        }

        public void Close() { }

        static long LeadingInteger(string s)
        {
            int i = 0;
            while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
            int start = i;
            if (i < s.Length && (s[i] == '-' || s[i] == '+')) i++;
            while (i < s.Length && s[i] >= '0' && s[i] <= '9') i++;
            return long.TryParse(s.Substring(start, i - start), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out long value) ? value : 0;
        }
    }
}
