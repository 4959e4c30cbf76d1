/*
 * Attendance report screen: ReportListActivity queries Get_AttendenceDetails and lists each row's
 * date, status and is_Synced, joined by " | ".
 */
using Android.App;
using Android.Database;

namespace QuateNo.UReports
{
    /// <summary>
    /// Lists the saved attendance.
    /// </summary>
    [Activity(Label = "Attendence Report")]
    public class ReportAttendence : ReportListActivity
    {
        protected override string[] Columns => new[] { "Attendance_Date", "Attendance_Status", "is_Synced" };

        protected override ICursor Query(DbHelper db) => db.Get_AttendenceDetails();
    }
}
