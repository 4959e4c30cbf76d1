/*
 * Pairs a jurisdiction id with its English name.
 */
namespace QuateNo
{
    public class JurisdictionDTO
    {
        public int M_Jurisdiction_Id { get; set; }
        public string Jurisdiction_Name_Eng { get; set; }
    }
}
