/*
 * Admin actions that record credit sales and payments against customers and keep each customer's
 * outstanding balance (RemAmt) in step. The Post actions write through a new Petrol_BunkEntities
 * context, put a status message in TempData["PaidMsg"], and redirect to PaidHistory for that
 * customer. PaidHistory reads that message and passes it and the id to its view. The search and
 * report actions only hand their parameters to views.
 */
using Petrol_Bunk.Models;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Petrol_Bunk.Areas.Admin.Controllers
{
    public class CreaditTransController : Controller
    {
        public ActionResult SearchCustomers()
        { 
            return View();
        }

        public ActionResult getCustomerList(string SearchKey = "")
        {
            ViewBag.SearchKey = SearchKey;
            return View();
        }

        public ActionResult PaidHistory(int id = 0)
        {
            // TempData is cleared once read, so the message shows only on the first load after a
            // redirect; otherwise the view gets an empty string.
            ViewBag.PaidMsg =   TempData["PaidMsg"] == null ? ""  : TempData["PaidMsg"] as string;
            ViewBag.Id = id;
            return View();
        }

        public ActionResult PaidHistory_Post(int id = 0, TblCreadit obj = null)
        {
            ViewBag.Id = id;
            Petrol_BunkEntities context = new Petrol_BunkEntities();
            // Stays 0 when no customer matches obj.CustomerId, so the new row then records a
            // balance of 0.
            decimal remAmt = 0;
            var oldRem = (from x in context.TblCustomers where x.CustId == obj.CustomerId select x).FirstOrDefault();
            if (oldRem != null)
            {
                // Both branches give the same number when the old balance is 0. For example, old
                // 500, Amt 200 and PaidAmt 50 give 650, and an old balance of 0 gives 150.
                if(oldRem.RemAmt != 0)
                {
                     remAmt = Convert.ToDecimal(oldRem.RemAmt) + Convert.ToDecimal(obj.Amt) - Convert.ToDecimal(obj.PaidAmt);
                }
                else
                {
                    remAmt = Convert.ToDecimal(obj.Amt) - Convert.ToDecimal(obj.PaidAmt);
                }
                
            }
            
            obj.RemAmt = remAmt;
            obj.RowStatus = 0;
            obj.InsertedDate = DateTime.Now;
            obj.PaidDate = DateTime.Now;
            context.TblCreadits.Add(obj);
            if(context.SaveChanges() > 0)
            {
                // When the whole amount is paid, the customer row is left as it is and keeps its
                // earlier balance.
                if(obj.PaidAmt != obj.Amt)
                {
                decimal balanceAmt = Convert.ToDecimal(obj.Amt) - Convert.ToDecimal(obj.PaidAmt);
                var custRemAmt = (from x in context.TblCustomers where x.CustId == obj.CustomerId select x).FirstOrDefault();
                    if(custRemAmt != null)
                    {
                        decimal updatedRemAmt = Convert.ToDecimal(custRemAmt.RemAmt);
                        updatedRemAmt = updatedRemAmt + balanceAmt;
                        // The customer gets the running balance computed before the insert, which
                        // is the same value stored on the new TblCreadit row.
                        custRemAmt.RemAmt = remAmt;
                        context.Entry(custRemAmt).State = System.Data.Entity.EntityState.Modified;
                        if (context.SaveChanges() > 0)
                        {

                        }
                    }
                }
               
                TempData["PaidMsg"] = "Updated Customer Ledger";
            }
            // Redirects even when nothing was saved; PaidMsg is then unset and the view shows an
            // empty message.
            return Redirect("/Admin/CreaditTrans/PaidHistory/"+obj.CustomerId);
        }

        // Customer wise report
        public ActionResult CustomerWiseReport()
        {
            Petrol_BunkEntities context = new Petrol_BunkEntities();
            // RowStatus 0 leaves out customers soft-deleted by CustomerDelete.
            ViewBag.CustId = new SelectList(context.TblCustomers.Where(x => x.RowStatus == 0).ToList(), "CustId", "CustName");
            return View();
        }

        public ActionResult getCustomerWiseReport(int id = 0)
        {
            ViewBag.Id = id;
            return View();
        }

        public ActionResult MakeFullPayment(int id = 0)
        {
            ViewBag.Id = id;
            return View();
        }

        /// <summary>
        /// Settles the whole balance. The paid amount is the RemAmt passed in by the caller, not a
        /// value read from the database.
        /// </summary>
        public ActionResult MakeFullPayment_Post(int id = 0,decimal RemAmt = 0,string PaymentType = "",string Remarks = "")
        {
            Petrol_BunkEntities context = new Petrol_BunkEntities();
            var cust = context.TblCustomers.Where(x => x.CustId == id).FirstOrDefault();
            TblCreadit obj = new TblCreadit();
            if(cust != null)
            {
                // cust is tracked by this context, so the zeroed balance is saved by the same
                // SaveChanges call as the payment row.
                cust.RemAmt = 0;
                
             
                // A payment-only row has no sale amount, litres or machine, and uses placeholder
                // text for petrol type and reference.
                obj.Amt = 0;
                obj.CustomerId = id;
                obj.InsertedDate = DateTime.Now;
                obj.Litrs = 0;
                obj.MachineId = 0;
                obj.RemAmt = 0;
                obj.PaidAmt = RemAmt;
                obj.PaidDate = DateTime.Now;
                obj.PaymentType = PaymentType;
                obj.PetrolType = "---";
                obj.RefNo = "---";
                obj.Remarks = Remarks;
                obj.RowStatus = 0;

                context.TblCreadits.Add(obj);
                if(context.SaveChanges() > 0)
                {
                    TempData["PaidMsg"] = "Full Amount Paid";
                }
                else
                {
                    TempData["PaidMsg"] = "Try Again";
                }
            }
            else
            {
                // The customer id is unknown, so nothing is written.
                TempData["PaidMsg"] = "Try Again";
            }

            return Redirect("/Admin/CreaditTrans/PaidHistory/"+id);
        }
    }
}
