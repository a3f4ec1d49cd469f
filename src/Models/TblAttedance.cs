/*
 * One attendance row for an employee id on a date; OT and AttStatus are held as strings and are
 * compared as text.
 */
namespace Petrol_Bunk.Models
{
    using System;
    
    public partial class TblAttedance
    {
        public int AttId { get; set; }
        public Nullable<int> EmpId { get; set; }
        public Nullable<System.DateTime> AttDate { get; set; }
        public Nullable<System.DateTime> InsertedDate { get; set; }
        public string OT { get; set; }
        public string AttStatus { get; set; }
    }
}
