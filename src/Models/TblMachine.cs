/*
 * One machine row: a name plus RowStaus and insert and modify timestamps; the int MachineId is its
 * only non-nullable field.
 */
namespace Petrol_Bunk.Models
{
    using System;
    
    public partial class TblMachine
    {
        public int MachineId { get; set; }
        public string MachineName { get; set; }
        public Nullable<int> RowStaus { get; set; }
        public Nullable<System.DateTime> InsertedDate { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
