/*
 * One employee attendance entry: date and coordinates as strings, status as an int, matching the
 * columns ReportAttendence lists.
 */
namespace QuateNo
{
    public class EmployeeAttendanceDTO
    {
        public int Tbl_EMployee_Attandance_ID { get; set; }
        public int Employee_ID { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string Attendance_Date { get; set; }
        public int Attendance_Status { get; set; }
        public string GPSAddress { get; set; }
    }
}
