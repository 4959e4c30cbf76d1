/*
 * Meeting report screen: each row of Get_MeetingDetails becomes one line of date, location, dealer
 * and farmer counts, and is_Synced.
 */
using Android.App;
using Android.Database;

namespace QuateNo.UReports
{
    /// <summary>
    /// Lists the saved meetings.
    /// </summary>
    [Activity(Label = "Meeting Report")]
    public class ReportMeeting : ReportListActivity
    {
        protected override string[] Columns => new[] { "Meeting_Date", "Meeting_Location", "Number_Of_Dealers", "Number_Of_Farmers", "is_Synced" };

        protected override ICursor Query(DbHelper db) => db.Get_MeetingDetails();
    }
}
