/*
 * Turns a date object into text in one of three patterns; a null argument gives an empty string.
 */
using System;
using System.Web;

namespace Petrol_Bunk.Models
{
    public class DateFormatClass
    {
        public static string Format1(object date)
        {
            // '/' here is the current culture's date separator, not a literal, so output can vary
            // by culture; Format3's hyphens are literal.
            return string.Format("{0:dd/MM/yyyy}", date);
        }

        public static string Format2(object date)
        {
            return string.Format("{0:dd-MMM-yyyy}", date);
        }

        public static string Format3(object date)
        {
            return String.Format("{0:yyyy-MM-dd}", date);
        }
    }
}
