/*
 * One admin account row; Login_Post redirects into the Admin area only when LoginId and Password
 * both equal a row's values.
 */
namespace Petrol_Bunk.Models
{
    using System;
    
    public partial class TblAdmin
    {
        public int AdminId { get; set; }
        public string LoginId { get; set; }
        public string Password { get; set; }
        public Nullable<int> RowStatus { get; set; }
        public Nullable<System.DateTime> InsertedDate { get; set; }
    }
}
