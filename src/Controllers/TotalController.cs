/*
 * Serves the Total pages; ReverseDate flips a hyphen-separated date through Reverse_Date and hands
 * it to its view in ViewBag.ReadingDate.
 */
using Petrol_Bunk.Models;
using System;
using System.Web;
using System.Web.Mvc;

namespace Petrol_Bunk.Controllers
{
    public class TotalController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }

        //Date format change
        public ActionResult ReverseDate(string ReadingDate = "")
        {
            // An empty value skips the split, which would throw on it; either way the view gets a
            // string.
            if (ReadingDate != "")
            {
                ViewBag.ReadingDate = Reverse_Date.ReverseDDMMYYY(ReadingDate);
            }
            else
            {
                ViewBag.ReadingDate = "";
            }
            return View();
        }
    }
}
