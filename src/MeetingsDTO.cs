/*
 * Plain data holder for one meeting: its type as id and text, date, place, dealer and farmer
 * counts, two images, comments and location.
 */
namespace QuateNo
{
    public class MeetingsDTO
    {
        public int Tbl_Meetings_Id { get; set; }
        public int M_Meeting_Type_Id { get; set; }
        public string Meeting_Type { get; set; }
        public string Meeting_Date { get; set; }
        public string Meeting_Location { get; set; }
        /// <summary>
        /// Counts are plain ints with no bound enforced here; ReportMeeting shows both counts as
        /// text.
        /// </summary>
        public int Number_Of_Dealers { get; set; }
        public int Number_Of_Farmers { get; set; }
        public string Image_Name1 { get; set; }
        public string Image_File_Extension1 { get; set; }
        public string Image_Path1 { get; set; }
        public string Image_Name2 { get; set; }
        public string Image_File_Extension2 { get; set; }
        public string Image_Path2 { get; set; }
        public string Comments { get; set; }
        public int Created_By { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string GPSAddress { get; set; }
    }
}
