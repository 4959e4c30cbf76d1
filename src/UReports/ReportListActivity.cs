/*
 * Base for the text report screens. OnCreate loads the Report layout, gets a cursor from the
 * subclass's Query and reads every Columns name of each row as text, in order. It joins those
 * values into one string per row, closes the cursor and shows the strings in listReport through an
 * ArrayAdapter.
 */
using System.Collections.Generic;
using Android.App;
using Android.Database;
using Android.OS;
using Android.Widget;

namespace QuateNo.UReports
{
    /// <summary>
    /// A report screen listing the rows of one DbHelper report query, one line a row.
    /// </summary>
    public abstract class ReportListActivity : Activity
    {
        /// <summary>
        /// Read once per row, and the subclasses build a new array on each read.
        /// </summary>
        protected abstract string[] Columns { get; }

        protected abstract ICursor Query(DbHelper db);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Report);

            List<string> rows = new List<string>();
            ICursor cursor = Query(new DbHelper(this));
            while (cursor.MoveToNext())
            {
                List<string> values = new List<string>();
                foreach (string column in Columns)
                {
                    values.Add(cursor.GetString(cursor.GetColumnIndex(column)));
                }
                // Example: the values "a", "b" and "0" give the line "a | b | 0".
                rows.Add(string.Join(" | ", values));
            }
            cursor.Close();
            FindViewById<ListView>(Resource.Id.listReport).Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItem1, rows);
        }
    }
}
