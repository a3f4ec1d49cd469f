/*
 * One credit row for a customer id and an optional machine id, holding PetrolType, Litrs, Price,
 * payment details and the Amt, PaidAmt and RemAmt amounts.
 */
namespace Petrol_Bunk.Models
{
    using System;
    
    public partial class TblCreadit
    {
        public int CreaditId { get; set; }
        public Nullable<int> CustomerId { get; set; }
        public string PaymentType { get; set; }
        public string RefNo { get; set; }
        /// <summary>
        /// Amounts are Nullable&lt;decimal&gt;, and C# lifted arithmetic gives null if either side
        /// is null; for example, Amt 100 minus a null PaidAmt is null, not 100.
        /// </summary>
        public Nullable<decimal> Amt { get; set; }
        public Nullable<int> RowStatus { get; set; }
        public Nullable<System.DateTime> PaidDate { get; set; }
        public Nullable<System.DateTime> InsertedDate { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public string PetrolType { get; set; }
        public Nullable<decimal> Litrs { get; set; }
        public string Remarks { get; set; }
        public Nullable<decimal> PaidAmt { get; set; }
        public Nullable<int> MachineId { get; set; }
        public Nullable<decimal> RemAmt { get; set; }
        public Nullable<decimal> Price { get; set; }
        public string Type { get; set; }
    }
}
