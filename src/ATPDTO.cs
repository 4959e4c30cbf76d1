/*
 * Plain data holder for one ATP record: get/set properties with no checks, filled row by row in
 * ReportATP from the cursor of DbHelper.Get_ATPDetails.
 */
namespace QuateNo
{
    public class ATPDTO
    {
        public int Tbl_ATP_Id { get; set; }
        public string ATP_Date { get; set; }
        public string Call_Points { get; set; }
        public string Distributor { get; set; }
        public string Retailer { get; set; }
        public string Demo_Follow { get; set; }
        public string Farmer_Meetings { get; set; }
        public string Retailer_Meetings { get; set; }
        public string Night_Stay { get; set; }
        public string Atp_Type { get; set; }
        public string Comments { get; set; }
        public int Created_By { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string GPSAddress { get; set; }
        /// <summary>
        /// The four _Km readings are kept as strings, like the date and coordinates, so nothing
        /// here parses or compares them.
        /// </summary>
        public string Opening_Km { get; set; }
        public string Closing_Km { get; set; }
        public string Personel_Km { get; set; }
        public string Official_Km { get; set; }
        public string Reason_For_Deviation { get; set; }
        /// <summary>
        /// An int, which ReportATP reads with GetInt from the is_Synced column.
        /// </summary>
        public int is_Synced { get; set; }
    }
}
