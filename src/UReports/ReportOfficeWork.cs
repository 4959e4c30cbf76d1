/*
 * Office work report screen: each row of Get_OfficeWorkDetails becomes one line of date, work
 * detail and is_Synced.
 */
using Android.App;
using Android.Database;

namespace QuateNo.UReports
{
    /// <summary>
    /// Lists the saved office work.
    /// </summary>
    [Activity(Label = "Office Work Report")]
    public class ReportOfficeWork : ReportListActivity
    {
        protected override string[] Columns => new[] { "Work_Date", "Detail_Of_Work_Done", "is_Synced" };

        protected override ICursor Query(DbHelper db) => db.Get_OfficeWorkDetails();
    }
}
