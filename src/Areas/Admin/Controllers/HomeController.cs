/*
 * Admin screen for viewing and editing the company record. Index always loads the company with
 * CmpId 1. Company_post copies four posted fields onto the stored row with the matching CmpId and
 * saves it, then redirects to Index, which shows the result message once through TempData.
 */
using Petrol_Bunk.Models;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Petrol_Bunk.Areas.Admin.Controllers
{
    public class HomeController : Controller
    {
        // GET: Admin/Home
        public ActionResult Index()
        {
            Petrol_BunkEntities db = new Petrol_BunkEntities();
            // If no company has CmpId 1, FirstOrDefault returns null and the view gets a null
            // model.
            TblCompany cu = db.TblCompanies.Where(x => x.CmpId == 1).FirstOrDefault();
            ViewBag.CmpMsg = TempData["CmpMsg"] == null ? "" : TempData["CmpMsg"] as string;
            return View(cu);
        }
        [HttpPost]
        public ActionResult Company_post(TblCompany obj)
        {
            Petrol_BunkEntities db = new Petrol_BunkEntities();
            TblCompany cu = db.TblCompanies.Where(x => x.CmpId == obj.CmpId).FirstOrDefault();
            // If no company matches the posted CmpId, nothing is saved and no message is set, but
            // the redirect still happens.
            if (cu != null)
            {
                cu.Address = obj.Address;
                cu.Mob = obj.Mob;
                cu.GSTNo = obj.GSTNo;
                cu.CmpName = obj.CmpName;
                // Marking the entity Modified makes EF write every column of the row, not only the
                // four assigned above.
                db.Entry(cu).State = System.Data.Entity.EntityState.Modified;
                if (db.SaveChanges()>0)
                {
                    TempData["CmpMsg"] = "Updated Company Details";
                }
                else
                {
                    TempData["CmpMsg"] = "Try Again";
                }
            }
            return new  RedirectResult("/Admin/Home");
        }
    }
}
