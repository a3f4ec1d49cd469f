/*
 * Swaps the first and third hyphen-separated parts of a string, so "dd-mm-yyyy" becomes
 * "yyyy-mm-dd"; the two methods perform the same swap.
 */
using System;
using System.Web;

namespace Petrol_Bunk.Models
{
    public class Reverse_Date
    {
        public static string ReverseDDMMYYY(string Date = "")
        {
            // The input needs at least two hyphens, or res[2] throws IndexOutOfRangeException; any
            // parts after the third are dropped.
            string[] res = Date.Split('-');
            Date = res[2] + "-" + res[1] + "-" + res[0];
            return Date;
        }

        public static string ReverseYYYMMDD(string Date = "")
        {
            string[] res = Date.Split('-');
            Date = res[2] + "-" + res[1] + "-" + res[0];
            return Date;
        }
    }
}
