/*
 * Admin actions to create, edit and soft-delete customers. AddCustomer serves both adding and
 * editing, and AddCustomer_Post picks between them by CustId. Each write stores its result in
 * TempData["CustMSg"] and redirects back to the blank AddCustomer form, which shows that message
 * once.
 */
using Petrol_Bunk.Models;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Petrol_Bunk.Areas.Admin.Controllers
{
    public class CustomerController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }

        // FOr Customer Add/update also
        public ActionResult AddCustomer(int id = 0)
        {
            Petrol_BunkEntities context = new Petrol_BunkEntities();
            // A value of 0 tells the form it is adding; an id above 0 loads that customer for
            // editing instead.
            ViewBag.CustId = 0;
            ViewBag.CustMSg = TempData["CustMSg"] == null ? "" : TempData["CustMSg"] as string;
            if (id > 0)
            {
                var cust = context.TblCustomers.Where(x => x.CustId == id).FirstOrDefault();
                ViewBag.CustId = cust.CustId;
                return View(cust);
            }
            
            return View();

        }

        public ActionResult AddCustomer_Post(TblCustomer obj)
        {
            Petrol_BunkEntities context = new Petrol_BunkEntities();
            // A CustId above 0 edits the stored row; 0 inserts obj as a new customer.
            if (obj.CustId > 0)
            {
                var cust = context.TblCustomers.Where(x => x.CustId == obj.CustId).FirstOrDefault();


                // Only the name, mobile and address are copied, so the stored RemAmt, RowStatus
                // and InsertedDate stay unchanged.
                cust.ModifiedDate = DateTime.Now;
                cust.CustName = obj.CustName;
                cust.Mob = obj.Mob;
                cust.Address = obj.Address;


                context.Entry(cust).State = System.Data.Entity.EntityState.Modified;

                if (context.SaveChanges() > 0)
                {
                    TempData["CustMSg"] = "Updated Customer Details";
                }
                else
                {
                    TempData["CustMSg"] = "Try Again";
                }
            }
            else
            {

                // New customers start active with no outstanding balance; the credit actions
                // change RemAmt later.
                obj.RowStatus = 0;
                obj.RemAmt = 0;
                obj.InsertedDate = DateTime.Now;
                context.TblCustomers.Add(obj);
                if (context.SaveChanges() > 0)
                {
                    TempData["CustMSg"] = "Added Customer Details";
                }
                else
                {
                    TempData["CustMSg"] = "Try Again";
                }
            }


            return RedirectToAction("AddCustomer");
        }

        // Customer Deletion 
        public ActionResult CustomerDelete(int id = 0)
        {
            Petrol_BunkEntities context = new Petrol_BunkEntities();
            var cust = context.TblCustomers.Where(x => x.CustId == id).FirstOrDefault();

            
            // Soft delete keeps the row in the table with RowStatus 1, which hides it from the
            // customer list in CustomerWiseReport.
            cust.RowStatus = 1;

            context.Entry(cust).State = System.Data.Entity.EntityState.Modified;

            if (context.SaveChanges() > 0)
            {
                TempData["CustMSg"] = "Deleted Customer Details";
            }
            else
            {
                TempData["CustMSg"] = "Try Again";
            }

            return RedirectToAction("AddCustomer");
        }
    }
}
