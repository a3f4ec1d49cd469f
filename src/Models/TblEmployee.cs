/*
 * One employee row: contact and identity details, EmpType and ShiftType as text, the pay amounts
 * SalAmt and OtAmt, and an EmpImg string.
 */
namespace Petrol_Bunk.Models
{
    using System;
    
    public partial class TblEmployee
    {
        public int EmployeeId { get; set; }
        public string EmpName { get; set; }
        public string Mob { get; set; }
        public string Address { get; set; }
        public Nullable<int> RowStatus { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<System.DateTime> InsertedDate { get; set; }
        public string EmpType { get; set; }
        /// <summary>
        /// The login in HomeController doesn't read these credentials; it checks TblAdmins only.
        /// </summary>
        public string LoginId { get; set; }
        public string Password { get; set; }
        public string ShiftType { get; set; }
        public Nullable<decimal> SalAmt { get; set; }
        public Nullable<decimal> OtAmt { get; set; }
        public string AadharCardNo { get; set; }
        public string EmpImg { get; set; }
    }
}
