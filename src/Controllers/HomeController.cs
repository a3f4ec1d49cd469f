/*
 * Serves the public pages: Index shows the login view, Login_Post checks the credentials against
 * TblAdmins and redirects into the Admin area or back with a message, and Logout returns to the
 * root.
 */
using Petrol_Bunk.Models;
using System.Linq;
using System.Web.Mvc;

namespace Petrol_Bunk.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult Login_Post(string LoginId = "", string Password = "")
        {
            Petrol_BunkEntities BC = new Petrol_BunkEntities();

            TblAdmin tbl = BC.TblAdmins.Where(x => x.LoginId == LoginId && x.Password == Password).FirstOrDefault();
            if (tbl != null)
            {
                return Redirect("/Admin/ManageEmployee/AddEmployee");
            }
            else
            {
                // TempData keeps this message across the single redirect so the Index view can
                // show it.
                TempData["UserMsg"] = "Invalid Login";
                return Redirect("/Home/Index");
            }
        }

        public ActionResult Logout()
        {
            return Redirect("/");
        }
    }
}
