/*
 * Creates, edits and soft-deletes employee records and records daily attendance for the admin
 * area, with each action opening its own Petrol_BunkEntities context. The AddEmployee form posts
 * to AddEmployee_Post, which inserts or updates the row, keeps an accepted photo under ~/Images,
 * then redirects back to AddEmployee with a TempData message that the GET action moves into
 * ViewBag.EmpMsg. DeleteEmployee_Post uses the same redirect-and-message route. AddAttendance_Post
 * takes one date plus lists of absent and present employee ids and writes one status row per
 * employee for that date. The report actions only pass the chosen values into ViewBag.
 */
using Petrol_Bunk.Models;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Petrol_Bunk.Areas.Admin.Controllers
{
    public class ManageEmployeeController : Controller
    {
        // GET: Admin/ManageEmployee
        string status = "";
        // Photos are kept only with these extensions, so no uploaded file is run by the server.
        string[] ImageTypes = { ".jpg", ".jpeg", ".png", ".gif", ".bmp" };
        /// <summary>
        /// An id of 0 shows an empty form for a new employee. Any other id loads that employee to
        /// fill the form. ViewBag.EmployeeId then holds either 0 or the loaded id.
        /// </summary>
        public ActionResult AddEmployee(int id = 0)
        {
            Petrol_BunkEntities db = new Petrol_BunkEntities();
            // TempData set by a post action survives the redirect into this request, so the
            // message shows once. A direct visit gets an empty string.
            ViewBag.EmpMsg = TempData["EmpMsg"] == null ? "" : TempData["EmpMsg"] as string;
            if (id == 0)
            {

                ViewBag.EmployeeId = id;
                return View();
            }
            else
            {
                TblEmployee obj = db.TblEmployees.Where(x => x.EmployeeId == id).FirstOrDefault();
                ViewBag.EmployeeId = obj.EmployeeId;
                return View(obj);
            }
            
        }
        public ActionResult AddEmployee_Post(TblEmployee obj)
        {
            Petrol_BunkEntities db = new Petrol_BunkEntities();
            String FilePath = String.Empty;
            // An EmployeeId of 0 means the form was for a new employee, so the record is inserted.
            // Otherwise the stored row is updated.
            if (obj.EmployeeId == 0)
            {

                // RowStatus 0 marks the employee as active. DeleteEmployee_Post sets it to 1.
                obj.RowStatus = 0;
                obj.InsertedDate = DateTime.Now;
                obj.EmpImg = null; // the form binds the upload itself here; the photo name is set below only when it is kept
                if (Request.Files["EmpImg"] != null)
                {
                    HttpPostedFileBase file = Request.Files["EmpImg"];
                    // The stored name is the upload time plus the uploaded extension, in the form
                    // ddMMyyyy_HHmmss.PNG for a file named me.PNG. The extension is lowercased
                    // only for the check, so .PNG passes and is saved as typed.
                    FilePath = DateTime.Now.ToString("ddMMyyyy_HHmmss")
                                 + System.IO.Path.GetExtension(file.FileName);
                    // An empty upload, such as no file chosen, or an extension not in ImageTypes
                    // skips the photo and leaves EmpImg null.
                    if (file.ContentLength != 0 && ImageTypes.Contains(System.IO.Path.GetExtension(FilePath).ToLower()))
                    {
                        obj.EmpImg = FilePath;
                        file.SaveAs(Server.MapPath("~/Images/" + FilePath));
                    }
                }
                db.TblEmployees.Add(obj);
                if (db.SaveChanges() > 0)
                {
                    TempData["EmpMsg"] = "Added Employee Details";
                }
                else
                {
                    TempData["EmpMsg"] = "Try Again";
                }
            }
            else
            {
                // Only the fields listed below are copied onto the stored row. RowStatus and
                // InsertedDate keep their saved values, and so does EmpImg unless a new photo is
                // accepted.
                TblEmployee dbObj = db.TblEmployees.Where(x => x.EmployeeId == obj.EmployeeId).FirstOrDefault();
                dbObj.EmpName = obj.EmpName; dbObj.Address = obj.Address; dbObj.Mob = obj.Mob;
                dbObj.ShiftType = obj.ShiftType; dbObj.OtAmt = obj.OtAmt; dbObj.EmpType = obj.EmpType;
                dbObj.AadharCardNo = obj.AadharCardNo;dbObj.SalAmt = obj.SalAmt;
                if (Request.Files["EmpImg"] != null)
                {
                    HttpPostedFileBase file = Request.Files["EmpImg"];
                    FilePath = DateTime.Now.ToString("ddMMyyyy_HHmmss")
                                 + System.IO.Path.GetExtension(file.FileName);
                    if (file.ContentLength != 0 && ImageTypes.Contains(System.IO.Path.GetExtension(FilePath).ToLower()))
                    {
                        dbObj.EmpImg = FilePath;
                        file.SaveAs(Server.MapPath("~/Images/" + FilePath));
                    }
                }
                // With the state set to Modified, SaveChanges writes the row even when no value
                // changed, so an unchanged resubmit still reports success.
                db.Entry(dbObj).State = System.Data.Entity.EntityState.Modified;
                if (db.SaveChanges() > 0)
                {
                    TempData["EmpMsg"] = "Updated Employee Details";
                }
                else
                {
                    TempData["EmpMsg"] = "Try Again";
                }
            }
            
            // The redirect returns the user to the empty form, where the message from TempData is
            // shown.
            return new RedirectResult("/Admin/ManageEmployee/AddEmployee");
        }
        /// <summary>
        /// The delete is a soft delete. The row stays in the table and only its RowStatus becomes
        /// 1.
        /// </summary>
        public ActionResult DeleteEmployee_Post(int id = 0)
        {
            Petrol_BunkEntities db = new Petrol_BunkEntities();
            TblEmployee dbObj = db.TblEmployees.Where(x => x.EmployeeId == id).FirstOrDefault();
            dbObj.RowStatus = 1;
            db.Entry(dbObj).State = System.Data.Entity.EntityState.Modified;
            if (db.SaveChanges() > 0)
            {
                TempData["EmpMsg"] = "Deleted Employee Details";
            }
            else
            {
                TempData["EmpMsg"] = "Try Again";
            }

            return new RedirectResult("/Admin/ManageEmployee/AddEmployee");
        }
        public ActionResult AddAttendance()
        {
            return View();
        }

        public ActionResult getEmployees(String date1 = "")
        {
            ViewBag.date1 = Models.Reverse_Date.ReverseYYYMMDD(date1);
            return View();
        }

        public ActionResult AttendanceReport()
        {
            // These SelectLists fill the month and year pickers whose choices are posted to
            // getAttendanceReport.
            ViewBag.MnthName = new SelectList(Models.ConstantList.MnthList());
            ViewBag.Year = new SelectList(Models.ConstantList.YearList());
            return View();
        }
        public ActionResult getAttendanceReport(String MnthName = "", int Year = 0)
        {
            ViewBag.MnthName = MnthName; ViewBag.Year = Year;
            return View();
        }
        /// <summary>
        /// TotalUnCk holds the ids of absent employees and TotalChk the ids of present ones, both
        /// for the date dt. For each id, an existing row for that date has its status overwritten
        /// and a missing row is added. Absent ids are handled before present ones, and each id is
        /// saved on its own.
        /// </summary>
        public JsonResult AddAttendance_Post(DateTime dt,String date1="",int[] TotalChk = null,int[] TotalUnCk = null)
        {
            TblAttedance dbObj = new TblAttedance();
            Petrol_BunkEntities db = new Petrol_BunkEntities();
            if (TotalUnCk != null && TotalUnCk.Length > 0)
            {
                for (int i = 0; i < TotalUnCk.Length; i++)
                {
                    int Id = TotalUnCk[i];

                    // AttDate is compared with dt for exact equality, so a row matches only when
                    // both values carry the same time part as well.
                    TblAttedance existObj = db.TblAttedances.Where(x => x.AttDate == dt && x.EmpId == Id).FirstOrDefault();

                    if (existObj != null)
                    {
                        existObj.AttStatus = "A";
                        db.Entry(existObj).State = System.Data.Entity.EntityState.Modified;
                        if (db.SaveChanges() > 0)
                        {

                        }

                    }
                    else
                    {
                        dbObj.AttDate = dt;
                        dbObj.EmpId = Id;
                        dbObj.AttStatus = "A";
                        dbObj.InsertedDate = DateTime.Now;
                        db.TblAttedances.Add(dbObj);
                        if (db.SaveChanges() > 0)
                        {

                        }
                    }

                }
            }
            if (TotalChk != null && TotalChk.Length > 0)
            {
                for (int i = 0; i < TotalChk.Length; i++)
                {
                    int Id = TotalChk[i];
                    TblAttedance existObj = db.TblAttedances.Where(x => x.AttDate == dt && x.EmpId == Id).FirstOrDefault();
                    
                if (existObj != null)
                    {
                        existObj.AttStatus = "P";
                        db.Entry(existObj).State = System.Data.Entity.EntityState.Modified;
                        if (db.SaveChanges() > 0)
                        {

                        }

                    }
                    else
                    {
                         
                        dbObj.AttDate = dt;
                        dbObj.EmpId = Id;
                        dbObj.AttStatus = "P";
                        dbObj.InsertedDate = DateTime.Now;
                        db.TblAttedances.Add(dbObj);
                        if (db.SaveChanges() > 0)
                        {

                        }
                    }

                }
            }


             // The same text is returned whatever the individual saves reported.
             status = "Attendance Added";
            return Json(status, JsonRequestBehavior.AllowGet);
        }
    }
}
