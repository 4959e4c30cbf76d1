using System.Collections.Generic;
using Android.App;
using Android.Database;
using Android.OS;
using Android.Widget;

namespace QuateNo.UReports
{
    /// <summary>
    /// Lists the saved office work, one line a row.
    /// </summary>
    [Activity(Label = "Office Work Report")]
    public class ReportOfficeWork : Activity
    {
        static readonly string[] Columns = { "Work_Date", "Detail_Of_Work_Done", "is_Synced" };

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Report);

            List<string> rows = new List<string>();
            ICursor cursor = new DbHelper(this).Get_OfficeWorkDetails();
            while (cursor.MoveToNext())
            {
                List<string> values = new List<string>();
                foreach (string column in Columns)
                {
                    values.Add(cursor.GetString(cursor.GetColumnIndex(column)));
                }
                rows.Add(string.Join(" | ", values));
            }
            cursor.Close();
            FindViewById<ListView>(Resource.Id.listReport).Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItem1, rows);
        }
    }
}
