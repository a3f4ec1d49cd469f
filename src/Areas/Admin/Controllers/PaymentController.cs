/*
 * Records walk-in digital payments and supplies today's fuel price for the admin area.
 * DigitalPayment shows the form and any message left in TempData. The form posts to
 * DigitalPayment_Post, which stamps and inserts a TblCreadit row and redirects back. TodayPrice
 * returns as JSON either the price from today's reading for one machine or a text note saying no
 * reading exists.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Petrol_Bunk.Models;

namespace Petrol_Bunk.Areas.Admin.Controllers
{
    public class PaymentController : Controller
    {
        string status = "";
        public ActionResult DigitalPayment()
        {
            ViewBag.PaidMsg = TempData["PaidMsg"] == null ? "" : TempData["PaidMsg"] as string;
            return View();
        }
        public JsonResult TodayPrice(String Fuel="")
        {
            Petrol_BunkEntities db = new Petrol_BunkEntities();
            // The query compares day, month and year separately, so a reading taken at any time
            // today matches.
            DateTime dt = System.DateTime.Now.Date;
            // "Petrol" reads MachineId 1. Any other value, including an empty string, reads
            // MachineId 3.
            if (Fuel == "Petrol")
            {
                TblMachineReading obj = db.TblMachineReadings.Where(x => x.MachineId == 1 && x.ReadingDate.Value.Day == dt.Day
                      && x.ReadingDate.Value.Month == dt.Month
                       && x.ReadingDate.Value.Year == dt.Year).FirstOrDefault();
                  if (obj != null)
                  {
                    status = obj.Price.ToString();
                  }
                  else
                  {
                    // This text is returned in place of a price, so callers get a string in both
                    // cases.
                    status = "Open Reading has not set";
                  }
            }
            else
            {
                TblMachineReading obj = db.TblMachineReadings.Where(x => x.MachineId == 3 && x.ReadingDate.Value.Day == dt.Day
                       && x.ReadingDate.Value.Month == dt.Month
                       && x.ReadingDate.Value.Year == dt.Year).FirstOrDefault();
                  if (obj != null)
                  {
                    status = obj.Price.ToString();
                  }
                  else
                  {
                    status = "Open Reading has not set";
                  }
            }
            
            return Json(status, JsonRequestBehavior.AllowGet);
        }

        public ActionResult DigitalPayment_Post(TblCreadit obj)
        {
            Petrol_BunkEntities db = new Petrol_BunkEntities();
            obj.RowStatus = 0;obj.InsertedDate = DateTime.Now;
            // The server time overrides any posted PaidDate. CustomerId 0 ties the payment to no
            // customer.
            obj.PaidDate = DateTime.Now;obj.CustomerId = 0;
            obj.Type = "Digital";
            db.TblCreadits.Add(obj);
            if (db.SaveChanges() > 0)
            {
                TempData["PaidMsg"] = "Payment Recieved";
            }
            else
            {
                TempData["PaidMsg"] = "Try Again";
            }

            return new RedirectResult("/Admin/Payment/DigitalPayment");
        }
    }
}
