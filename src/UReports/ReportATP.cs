/*
 * Shows stored ATP records in listReport: OnCreate runs DbHelper.Get_ATPDetails, copies each row
 * into an ATPDTO, closes the cursor and passes the list to ReoprtATPAdapter. Unlike the screens
 * built on ReportListActivity, it derives from Activity directly and keeps typed objects rather
 * than joined strings.
 */
using System.Collections.Generic;
using Android.App;
using Android.Database;
using Android.OS;
using Android.Widget;

namespace QuateNo.UReports
{
    /// <summary>
    /// Lists the saved activity plans through ReoprtATPAdapter.
    /// </summary>
    [Activity(Label = "ATP Report")]
    public class ReportATP : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Report);

            List<ATPDTO> items = new List<ATPDTO>();
            ICursor cursor = new DbHelper(this).Get_ATPDetails();
            while (cursor.MoveToNext())
            {
                // Only eight columns are copied, so the other ATPDTO properties stay null or 0.
                items.Add(new ATPDTO
                {
                    Tbl_ATP_Id = cursor.GetInt(cursor.GetColumnIndex("Tbl_ATP_Id")),
                    ATP_Date = cursor.GetString(cursor.GetColumnIndex("ATP_Date")),
                    Call_Points = cursor.GetString(cursor.GetColumnIndex("Call_Points")),
                    Distributor = cursor.GetString(cursor.GetColumnIndex("Distributor")),
                    Retailer = cursor.GetString(cursor.GetColumnIndex("Retailer")),
                    Demo_Follow = cursor.GetString(cursor.GetColumnIndex("Demo_Follow")),
                    Farmer_Meetings = cursor.GetString(cursor.GetColumnIndex("Farmer_Meetings")),
                    is_Synced = cursor.GetInt(cursor.GetColumnIndex("is_Synced"))
                });
            }
            // The list holds copied values, so the cursor can be closed before the adapter uses
            // them.
            cursor.Close();
            FindViewById<ListView>(Resource.Id.listReport).Adapter = new ReoprtATPAdapter(this, items, "1");
        }
    }
}
