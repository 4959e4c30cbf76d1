/*
 * Plain data holder for one agro customer record, with no behaviour: every property stores exactly
 * what is assigned.
 */
namespace QuateNo
{
    public class AgroCustomerDTO
    {
        public int Tbl_Agro_Customer_Id { get; set; }
        public string Firm_Name { get; set; }
        public string Mobile_No { get; set; }
        /// <summary>
        /// State and district are numeric ids here, while Taluka, Ward and Village are free text;
        /// ReportCustomer instead reads State and District text columns from its query.
        /// </summary>
        public int StateId { get; set; }
        public int DistrictId { get; set; }
        public string Taluka { get; set; }
        public string Ward { get; set; }
        public string Village { get; set; }
        public string Meeting_Date { get; set; }
        public string Contact_Person_Name { get; set; }
        /// <summary>
        /// Area, connectivity and turnover are decimals, while the counts and Order_In_Kg below are
        /// ints.
        /// </summary>
        public decimal Area_Served_In_Acres { get; set; }
        public decimal Farmer_Connectivity { get; set; }
        public decimal Approx_Turnover_In_Lacs { get; set; }
        public int No_Of_Associated_Retailers { get; set; }
        public int No_Of_Plots { get; set; }
        public int No_Of_Field { get; set; }
        public int Order_In_Kg { get; set; }
        public string Customer_Type { get; set; }
        public string Pack_Size { get; set; }
        public string Comments { get; set; }
        public int Sp_Type { get; set; }
        public int Created_By { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string GPSAddress { get; set; }
    }
}
