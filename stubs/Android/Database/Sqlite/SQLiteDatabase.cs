// Stand-in for Android.Database.Sqlite.SQLiteDatabase (Mono.Android): one SQLite database file, through Microsoft.Data.Sqlite.
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using AndroidStandIn;
using Microsoft.Data.Sqlite;
using SQLitePCL;

namespace Android.Database.Sqlite
{
    // One connection, used by one thread at a time. Statements are prepared from the SQL as given (so `?` arguments and,
    // as on Android, only the first statement of the text), and a query's rows are all read before it returns.
    public sealed class SQLiteDatabase : Java.Lang.Object
    {
        readonly SqliteConnection connection;

        internal SQLiteDatabase(string path)
        {
            Path = path;
            connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString());
            connection.Open();
            raw.sqlite3_busy_timeout(connection.Handle, 30000);
        }

        public interface ICursorFactory
        {
        }

        public string Path { get; }

        internal int Version
        {
            get
            {
                RowCursor cursor = Run("PRAGMA user_version", null);
                cursor.MoveToFirst();
                return (int)cursor.GetLong(0);
            }
            set => ExecSQL("PRAGMA user_version = " + value);
        }

        public void ExecSQL(string sql) => Run(sql, null);

        // The arguments are bound as text; a null one is refused, as on Android.
        public ICursor RawQuery(string sql, string[] selectionArgs)
        {
            if (selectionArgs != null && selectionArgs.Contains(null)) throw new System.ArgumentException("the bind value is null");
            return Run(sql, selectionArgs);
        }

        public ICursor Query(string table, string[] columns, string selection, string[] selectionArgs, string groupBy, string having, string orderBy) =>
            Query(table, columns, selection, selectionArgs, groupBy, having, orderBy, null);

        public ICursor Query(string table, string[] columns, string selection, string[] selectionArgs, string groupBy, string having, string orderBy, string limit)
        {
            // A having clause without groupBy is passed on to SQLite here, while Android refuses
            // it with an IllegalArgumentException.
            string sql = "SELECT " + (columns != null && columns.Length > 0 ? string.Join(", ", columns) : "*") + " FROM " + table
                + Clause(" WHERE ", selection) + Clause(" GROUP BY ", groupBy) + Clause(" HAVING ", having)
                + Clause(" ORDER BY ", orderBy) + Clause(" LIMIT ", limit);
            return RawQuery(sql, selectionArgs);
        }

        // The new row's id, or -1 when SQLite refuses the row (the error is not thrown, as on Android).
        public long Insert(string table, string nullColumnHack, ContentValues values)
        {
            // nullColumnHack is ignored here. With no values the text gets empty column and value
            // lists, SQLite's syntax error is caught and -1 comes back, while Android inserts NULL
            // into the named column.
            string sql = "INSERT INTO " + table + "(" + string.Join(",", values.Values.Keys) + ") VALUES ("
                + string.Join(",", values.Values.Select(v => "?")) + ")";
            try
            {
                lock (connection)
                {
                    Run(sql, values.Values.Values.ToArray());
                    return raw.sqlite3_last_insert_rowid(connection.Handle);
                }
            }
            catch (SqliteException)
            {
                return -1;
            }
        }

        // The number of rows changed.
        public int Update(string table, ContentValues values, string whereClause, string[] whereArgs)
        {
            // With no values this gives an empty SET list, which fails in SQLite as a
            // SqliteException, while Android refuses empty values with an
            // IllegalArgumentException.
            string sql = "UPDATE " + table + " SET " + string.Join(",", values.Values.Keys.Select(k => k + "=?")) + Clause(" WHERE ", whereClause);
            lock (connection)
            {
                Run(sql, values.Values.Values.Concat(whereArgs ?? new string[0]).ToArray());
                return raw.sqlite3_changes(connection.Handle);
            }
        }

        static string Clause(string keyword, string text) => string.IsNullOrEmpty(text) ? "" : keyword + text;

        // Runs the first statement of sql with the arguments bound in order; returns its rows.
        RowCursor Run(string sql, object[] args)
        {
            lock (connection)
            {
                sqlite3 db = connection.Handle;
                Check(raw.sqlite3_prepare_v2(db, sql, out sqlite3_stmt stmt));
                using (stmt)
                {
                    for (int i = 0; args != null && i < args.Length; i++)
                        Check(Bind(stmt, i + 1, args[i]));
                    var columns = new string[raw.sqlite3_column_count(stmt)];
                    for (int c = 0; c < columns.Length; c++)
                        columns[c] = raw.sqlite3_column_name(stmt, c).utf8_to_string();
                    var rows = new List<object[]>();
                    int rc;
                    while ((rc = raw.sqlite3_step(stmt)) == raw.SQLITE_ROW)
                    {
                        var row = new object[columns.Length];
                        for (int c = 0; c < row.Length; c++)
                            row[c] = Value(stmt, c);
                        rows.Add(row);
                    }
                    if (rc != raw.SQLITE_DONE) Check(rc);
                    return new RowCursor(columns, rows);
                }
            }
        }

        static int Bind(sqlite3_stmt stmt, int index, object value)
        {
            switch (value)
            {
                case null: return raw.sqlite3_bind_null(stmt, index);
                case string s: return raw.sqlite3_bind_text(stmt, index, s);
                default: return raw.sqlite3_bind_int64(stmt, index, (long)value);
            }
        }

        static object Value(sqlite3_stmt stmt, int column)
        {
            switch (raw.sqlite3_column_type(stmt, column))
            {
                case raw.SQLITE_INTEGER: return raw.sqlite3_column_int64(stmt, column);
                case raw.SQLITE_FLOAT: return raw.sqlite3_column_double(stmt, column);
                case raw.SQLITE_TEXT: return raw.sqlite3_column_text(stmt, column).utf8_to_string();
                // A BLOB column also reads as null here, while Android's cursor gives its bytes.
                default: return null;
            }
        }

        void Check(int rc)
        {
            if (rc != raw.SQLITE_OK) SqliteException.ThrowExceptionForRC(rc, connection.Handle);
        }
    }
}
