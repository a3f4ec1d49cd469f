/*
 * One reading row for a machine: opening ReadingVal and date, closing CloseReadingVal and date,
 * the sales, testing, price and total figures, and NextOpnReading.
 */
namespace Petrol_Bunk.Models
{
    using System;
    
    public partial class TblMachineReading
    {
        public int MachinReadId { get; set; }
        public Nullable<int> MachineId { get; set; }
        public Nullable<System.DateTime> ReadingDate { get; set; }
        public Nullable<decimal> ReadingVal { get; set; }
        public Nullable<System.DateTime> InsertedDate { get; set; }
        public Nullable<System.DateTime> ModifidDate { get; set; }
        /// <summary>
        /// Each figure is Nullable&lt;decimal&gt;, so a derived value such as CloseReadingVal -
        /// ReadingVal is null whenever either side is null; coalesce before doing arithmetic.
        /// </summary>
        public Nullable<decimal> CloseReadingVal { get; set; }
        public Nullable<System.DateTime> CloseReadingDate { get; set; }
        public Nullable<decimal> Sales { get; set; }
        public Nullable<decimal> TestingLtr { get; set; }
        public Nullable<decimal> FindSales { get; set; }
        public Nullable<decimal> Price { get; set; }
        public Nullable<decimal> TotAmt { get; set; }
        public Nullable<int> RowStatus { get; set; }
        public Nullable<decimal> NextOpnReading { get; set; }
    }
}
