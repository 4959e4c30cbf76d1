/*
 * Farmer report screen: each row of Get_FarmerDetails becomes one line of name, mobile, place
 * columns and is_Synced, in the order of Columns.
 */
using Android.App;
using Android.Database;

namespace QuateNo.UReports
{
    /// <summary>
    /// Lists the saved farmers.
    /// </summary>
    [Activity(Label = "Farmer Report")]
    public class ReportFarmer : ReportListActivity
    {
        protected override string[] Columns => new[] { "Farmer_Name", "Mobile_No", "State", "District", "Village", "taluka", "is_Synced" };

        protected override ICursor Query(DbHelper db) => db.Get_FarmerDetails();
    }
}
