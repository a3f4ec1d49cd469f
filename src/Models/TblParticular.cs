/*
 * One particulars row: a text label with an int PartirId, a RowStatus and an insert timestamp.
 */
namespace Petrol_Bunk.Models
{
    using System;
    
    public partial class TblParticular
    {
        public int PartirId { get; set; }
        public string Particulars { get; set; }
        public Nullable<int> RowStatus { get; set; }
        public Nullable<System.DateTime> InsertedDate { get; set; }
    }
}
