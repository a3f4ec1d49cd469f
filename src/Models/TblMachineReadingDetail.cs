/*
 * One detail row holding a machine id, date, reading value and price, an optional customer id and
 * a StockType string.
 */
namespace Petrol_Bunk.Models
{
    using System;
    
    public partial class TblMachineReadingDetail
    {
        public int MachinReadDetId { get; set; }
        public Nullable<int> MachineId { get; set; }
        public Nullable<System.DateTime> ReadingDate { get; set; }
        public Nullable<decimal> ReadingVal { get; set; }
        /// <summary>
        /// CustomerId is nullable, so a row may have no customer at all.
        /// </summary>
        public Nullable<int> CustomerId { get; set; }
        public Nullable<int> RowStatus { get; set; }
        public Nullable<System.DateTime> InsertedDate { get; set; }
        public Nullable<decimal> Price { get; set; }
        public string StockType { get; set; }
    }
}
