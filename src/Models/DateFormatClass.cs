using System;
using System.Web;

namespace Petrol_Bunk.Models
{
    public class DateFormatClass
    {
        public static string Format1(object date)
        {
            string yyymmdd = string.Format("{0:dd/MM/yyyy}", date);
            return yyymmdd;
        }

        public static string Format2(object date)
        {
            string yyymmdd = string.Format("{0:dd-MMM-yyyy}", date);
            return yyymmdd;
        }

        public static string Format3(object date)
        {
            string yyymmdd = String.Format("{0:yyyy-MM-dd}", date);
            return yyymmdd;
        }
    }
}
