// Stand-in for Android.Database.DatabaseUtils (Mono.Android): one-value queries.
using Android.Database.Sqlite;
using AndroidStandIn;

namespace Android.Database
{
    public static class DatabaseUtils
    {
        // The first column of the first row as a number; a query with no rows fails, as on Android.
        public static long LongForQuery(SQLiteDatabase db, string query, string[] selectionArgs)
        {
            var cursor = (RowCursor)db.RawQuery(query, selectionArgs);
            if (!cursor.MoveToFirst()) throw new Microsoft.Data.Sqlite.SqliteException("done", 101);
            return cursor.GetLong(0);
        }
    }
}
