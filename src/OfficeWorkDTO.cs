/*
 * Plain data holder for one office-work entry: date, description and comments as strings, plus
 * creator id and location.
 */
namespace QuateNo
{
    public class OfficeWorkDTO
    {
        public int M_Office_Work_Id { get; set; }
        public string Work_Date { get; set; }
        public string Detail_Of_Work_Done { get; set; }
        public string Comments { get; set; }
        public int Created_By { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string GPSAddress { get; set; }
    }
}
