/*
 * Plain data holder for one farmer record, covering land, crop, two images and location, with no
 * logic of its own.
 */
namespace QuateNo
{
    public class CreateFormerDTO
    {
        public int Tbl_Farmer_Id { get; set; }
        public string Farmer_Name { get; set; }
        public string Mobile_No { get; set; }
        public int StateId { get; set; }
        public int DistrictId { get; set; }
        public string Village { get; set; }
        /// <summary>
        /// The lower-case name matches the taluka column that ReportFarmer reads.
        /// </summary>
        public string taluka { get; set; }
        public decimal Land_Owned_In_Acres { get; set; }
        public decimal Land_Leased_In_Acres { get; set; }
        /// <summary>
        /// Farmer type is held both as an id and as text, and nothing here keeps the two
        /// consistent.
        /// </summary>
        public int M_Farmer_Type_Id { get; set; }
        public string Farmer_Type { get; set; }
        public int M_Irrigation_Type_Id { get; set; }
        public int M_Crop_Id { get; set; }
        public string Other_Crop { get; set; }
        /// <summary>
        /// Each of the two images is described by three strings: name, extension and path.
        /// </summary>
        public string Image_Name1 { get; set; }
        public string Image_File_Extension1 { get; set; }
        public string Image_Path1 { get; set; }
        public string Image_Name2 { get; set; }
        public string Image_File_Extension2 { get; set; }
        public string Image_Path2 { get; set; }
        public decimal Quantity_In_Kg { get; set; }
        public string Application_Type { get; set; }
        public decimal Area_In_Sq_Ft { get; set; }
        public string Associated_Party_Name { get; set; }
        public string Comments { get; set; }
        public string DemoDetailsType { get; set; }
        public int Created_By { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string GPSAddress { get; set; }
        /// <summary>
        /// The same id and English-name pair that JurisdictionDTO carries.
        /// </summary>
        public int M_Jurisdiction_Id { get; set; }
        public string Jurisdiction_Name_Eng { get; set; }
    }
}
