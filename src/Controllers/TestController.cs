/*
 * Three actions, each rendering the view of its own name with no model or data, so all content
 * comes from the views.
 */
using System.Web;
using System.Web.Mvc;

namespace Petrol_Bunk.Controllers
{
    public class TestController : Controller
    {
        public ActionResult PDFFormatGenerate()
        {
            return View();
        }

        public ActionResult PDf1()
        {
            return View();
        }

        public ActionResult PDF2()
        {
            return View();
        }
    }
}
