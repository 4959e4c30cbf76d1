/*
 * Pairs an irrigation type id with its name, the kind of id CreateFormerDTO stores.
 */
namespace QuateNo
{
    public class IrrigationDTO
    {
        public int M_Irrigation_Type_Id { get; set; }
        public string Irrigation_Type { get; set; }
    }
}
