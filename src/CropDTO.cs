/*
 * Pairs a crop id with its name, the kind of id CreateFormerDTO stores.
 */
namespace QuateNo
{
    public class CropDTO
    {
        public int M_Crop_Id { get; set; }
        public string Crop_Name { get; set; }
    }
}
