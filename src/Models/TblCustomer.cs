/*
 * One customer row with contact details, a RowStatus, timestamps and a RemAmt amount.
 */
namespace Petrol_Bunk.Models
{
    using System;
    
    public partial class TblCustomer
    {
        public int CustId { get; set; }
        public string CustName { get; set; }
        public string Mob { get; set; }
        public string Address { get; set; }
        public Nullable<int> RowStatus { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<System.DateTime> InsertedDate { get; set; }
        /// <summary>
        /// A LINQ Sum over RemAmt skips nulls, but plain arithmetic on it needs ?? 0.
        /// </summary>
        public Nullable<decimal> RemAmt { get; set; }
    }
}
