/*
 * Plain data holder for one farmer demo follow-up: the farmer's identity, one entry per observed
 * aspect, closing comments, one image and the location of the entry.
 */
namespace QuateNo
{
    public class FollowUpDTO
    {
        public int Tbl_Farmer_Demo_Follow_Up_Id { get; set; }
        /// <summary>
        /// Has the same name as CreateFormerDTO.Tbl_Farmer_Id.
        /// </summary>
        public int Tbl_Farmer_Id { get; set; }
        public string Farmer_Name { get; set; }
        public string Mobile_No { get; set; }
        /// <summary>
        /// State and district come as names here, unlike the numeric ids in CreateFormerDTO.
        /// </summary>
        public string State_Name { get; set; }
        public string District_Name { get; set; }
        public string Village { get; set; }
        public string taluka { get; set; }
        /// <summary>
        /// Each aspect pairs an M_..._Id int with its text; only germination, vegetative and
        /// flowering-and-fruiting also carry a comments string.
        /// </summary>
        public int M_Follow_Up_Germination_Id { get; set; }
        public string Germination { get; set; }
        public string Follow_Up_Germination_Comments { get; set; }
        public int M_Follow_Up_Vegetative_Id { get; set; }
        public string Vegetative { get; set; }
        public string Follow_Up_Vegetative_Comments { get; set; }
        public int M_Follow_Up_Flowering_And_Fruiting_Id { get; set; }
        public string Flowering_And_Fruiting { get; set; }
        public string Follow_Up_Flowering_And_Fruiting_Comments { get; set; }
        public int M_Follow_Up_Yield_Increase_Id { get; set; }
        public string Yield_Increase { get; set; }
        public int M_Follow_Up_Root_Growth_Id { get; set; }
        public string Root_Growth { get; set; }
        public int M_Follow_Up_Irrigation_Id { get; set; }
        public string Irrigation { get; set; }
        public int M_Follow_Up_Pesticide_Id { get; set; }
        public string Pesticide { get; set; }
        public int M_Follow_Up_Labor_Id { get; set; }
        public string Labor { get; set; }
        public int M_Follow_Up_Stem_Girth_Id { get; set; }
        public string Stem_Girth { get; set; }
        public int M_Follow_Up_Qualtity_And_Tast_Id { get; set; }
        public string Qualtity_And_Tast { get; set; }
        public string Final_Comments { get; set; }
        /// <summary>
        /// There is only one image slot here, unlike the two in CreateFormerDTO and MeetingsDTO.
        /// </summary>
        public string Image_Name1 { get; set; }
        public string Image_File_Extension1 { get; set; }
        public string Image_Path1 { get; set; }
        public int Created_By { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string GPSAddress { get; set; }
    }
}
