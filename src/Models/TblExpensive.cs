/*
 * One expense row with Particulars text, an amount, remarks, a paid date and a RowStatus.
 */
namespace Petrol_Bunk.Models
{
    using System;
    
    public partial class TblExpensive
    {
        public int ExpensiveId { get; set; }
        public string Particulars { get; set; }
        /// <summary>
        /// Amt is nullable, so totals need a null check or ?? 0.
        /// </summary>
        public Nullable<decimal> Amt { get; set; }
        public string Remarks { get; set; }
        public Nullable<System.DateTime> PaidDate { get; set; }
        public Nullable<System.DateTime> InsertedDate { get; set; }
        public Nullable<int> RowStatus { get; set; }
    }
}
