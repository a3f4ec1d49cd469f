/*
 * Admin pages for adding expense particulars and expenses. Each GET action shows a one-time status
 * message from TempData, and the matching POST action saves a new row and then redirects back to
 * that GET page. New rows get RowStatus 0, which is the value the expense form filters on when it
 * lists particulars.
 */
using Petrol_Bunk.Models;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Petrol_Bunk.Areas.Admin.Controllers
{
    public class ExpenditureController : Controller
    {
        // GET: Admin/Expenditure
        public ActionResult AddParticulars()
        {
            // TempData only survives until the next request, so the message set by the POST
            // appears once after its redirect.
            ViewBag.PartiMsg = TempData["PartiMsg"] == null ? "" : TempData["PartiMsg"] as string;
            return View();
        }
        [HttpPost]
        public ActionResult AddParticulars_Post(TblParticular obj)
        {
            Petrol_BunkEntities db = new Petrol_BunkEntities();
            // Set to 0 so the new particular passes the RowStatus==0 filter in AddExpensive and
            // shows up in that dropdown.
            obj.RowStatus = 0;
            obj.InsertedDate = DateTime.Now;
            db.TblParticulars.Add(obj);
            if (db.SaveChanges()>0)
            {
                TempData["PartiMsg"] = "Added Particulars";
            }
            else
            {
                TempData["PartiMsg"] = "Try Again";
            }
            // Redirecting after the save means a page refresh does not resubmit the form.
            return new RedirectResult("/Admin/Expenditure/AddParticulars");
        }
        public ActionResult AddExpensive()
        {
            // The key includes a trailing space and must match the one written in
            // AddExpensive_Post exactly.
            ViewBag.ExpMsg = TempData["ExpMsg "] == null ? "" : TempData["ExpMsg "] as string;
            Petrol_BunkEntities db = new Petrol_BunkEntities();
            // The Particulars column is used for both the option value and the option text.
            ViewBag.Particulars = new SelectList(db.TblParticulars.Where(x=>x.RowStatus==0).ToList(), "Particulars", "Particulars");
            return View();
        }
        [HttpPost]
        public ActionResult AddExpensive_Post(TblExpensive obj)
        {
            Petrol_BunkEntities db = new Petrol_BunkEntities();
            obj.RowStatus = 0;
            obj.InsertedDate = DateTime.Now;
            obj.PaidDate = DateTime.Now;
            db.TblExpensives.Add(obj);
            if (db.SaveChanges() > 0)
            {
                TempData["ExpMsg "] = "Added Expensives";
            }
            else
            {
                TempData["ExpMsg "] = "Try Again";
            }
            return new RedirectResult("/Admin/Expenditure/AddExpensive");
        }
    }
}
