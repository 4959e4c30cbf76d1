using System.Collections.Generic;
using Android.App;
using Android.Database;
using Android.OS;
using Android.Widget;

namespace QuateNo.UReports
{
    /// <summary>
    /// Lists the saved farmers, one line a row.
    /// </summary>
    [Activity(Label = "Farmer Report")]
    public class ReportFarmer : Activity
    {
        static readonly string[] Columns = { "Farmer_Name", "Mobile_No", "State", "District", "Village", "taluka", "is_Synced" };

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Report);

            List<string> rows = new List<string>();
            ICursor cursor = new DbHelper(this).Get_FarmerDetails();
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
