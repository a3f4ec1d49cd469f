/*
 * One company details row; CmpId is the only field that isn't a string, and it is not nullable.
 */
namespace Petrol_Bunk.Models
{
    public partial class TblCompany
    {
        public int CmpId { get; set; }
        public string CmpName { get; set; }
        public string Mob { get; set; }
        public string GSTNo { get; set; }
        public string Address { get; set; }
    }
}
