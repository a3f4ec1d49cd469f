/*
 * Builds a new string list on each call: either the twelve English month names or the years from
 * 2020 to the current year.
 */
using System.Collections.Generic;
using System.Web;

namespace Petrol_Bunk.Models
{
    public class ConstantList
    {
        public static List<string> MnthList()
        {
            // January is at index 0, so a month number is its index plus one; for example, March
            // at index 2 is month 3.
            List<string> mnlist = new List<string>();
            mnlist.Add("January");
            mnlist.Add("February");
            mnlist.Add("March");
            mnlist.Add("April");
            mnlist.Add("May");
            mnlist.Add("June");
            mnlist.Add("July");
            mnlist.Add("August");
            mnlist.Add("September");
            mnlist.Add("October");
            mnlist.Add("November");
            mnlist.Add("December");

            return mnlist;
        }

        public static List<string> YearList()
        {
            List<string> yrlist = new List<string>();
            // Reads the server's local clock on each call and yields current year − 2020 + 1
            // entries, or none if the clock is earlier than 2020.
            for (int i = 2020; i <= System.DateTime.Now.Year; i++)
            {
                yrlist.Add(i.ToString());
            }

            return yrlist;
        }
    }
}
