/*
 * Records daily pump-machine readings for the admin area. Index and MachineRead_Post save an
 * opening reading and price for a machine on a date: they update the existing TblMachineReading
 * row or insert one, and on insert they also update or add an "OpeningStock" detail row.
 * CloseReadingByDate_Post writes the closing figures onto that same row, computes the next opening
 * value and seeds a reading row for the following date if none exists. getReadings and
 * getMaxReading return "value,price" strings as JSON, and the report actions hand their query
 * values to views through ViewBag. Each action opens its own Petrol_BunkEntities context, and
 * TempData carries a status message across the redirect to the page that shows it.
 */
using System;
using System.Linq;
using System.Data;
using System.Web.Mvc;
using Petrol_Bunk.Models;
using System.Dynamic;
namespace Petrol_Bunk.Areas.Admin.Controllers
{
    public class MachineReadController : Controller
    {
        // GET: MachineRead
        public ActionResult Index()
        {
            Petrol_BunkEntities db = new Petrol_BunkEntities();
            // The dropdown offers only machines whose RowStaus is 0.
            ViewBag.MachineId = new SelectList(db.TblMachines.Where(x => x.RowStaus == 0).ToList(), "MachineId", "MachineName");
            // The TempData message is read once after the redirect and becomes an empty string
            // when none was set.
            ViewBag.MchMsg = TempData["MchMsg"] == null ? "" : TempData["MchMsg"] as string;
            return View();
        }

        public ActionResult MachineRead_Post(TblMachineReading obj, string ReadingDate = "")
        {
            Petrol_BunkEntities db = new Petrol_BunkEntities();
            string dt = Reverse_Date.ReverseYYYMMDD(ReadingDate);
            // Convert.ToDateTime throws on a string it cannot parse, so a malformed ReadingDate
            // fails the request before any lookup.
            DateTime rddt = Convert.ToDateTime(dt);
            TblMachineReadingDetail mdet = new TblMachineReadingDetail();
            // A reading is keyed by machine plus exact date, and only the first match is used.
            TblMachineReading reading = db.TblMachineReadings.Where(x => x.MachineId == obj.MachineId && x.ReadingDate == rddt).FirstOrDefault();
            if (reading != null)
            {
                // On an existing row only the value and price change; the OpeningStock detail row
                // is not touched in this branch.
                reading.ReadingVal = obj.ReadingVal;
                reading.Price = obj.Price;
                reading.ModifidDate = DateTime.Now;
                db.Entry(reading).State = System.Data.Entity.EntityState.Modified;
                if (db.SaveChanges() > 0)
                {
                   
                    TempData["MchMsg"] = "Updated Machine Details";                   
                }
            }
            else
            {
                // The parsed date replaces whatever ReadingDate was bound to obj, so the stored
                // date matches the one used in the lookup.
                obj.ReadingDate = rddt;
                obj.InsertedDate = DateTime.Now;
                db.TblMachineReadings.Add(obj);
                if (db.SaveChanges() > 0)
                {
                    // After a new reading is saved, its OpeningStock detail for the same machine
                    // and date is updated if present or created otherwise.
                    TblMachineReadingDetail detmc = db.TblMachineReadingDetails.Where(x => x.MachineId == obj.MachineId && x.ReadingDate == rddt && x.StockType=="OpeningStock").FirstOrDefault();
                    if (detmc != null)
                    {
                        detmc.ReadingVal = obj.ReadingVal;
                        db.Entry(detmc).State = System.Data.Entity.EntityState.Modified;
                        if (db.SaveChanges() >0)
                        {
                            TempData["MchMsg"] = "Updated Machine Details";
                        }
                    }
                    else
                    {
                        mdet.RowStatus = 0;
                        mdet.InsertedDate = DateTime.Now;
                        mdet.StockType = "OpeningStock";
                        // Opening-stock detail rows carry CustomerId 0.
                        mdet.CustomerId = 0;
                        mdet.MachineId = obj.MachineId;
                        mdet.ReadingDate = rddt;
                        mdet.ReadingVal = obj.ReadingVal;
                        mdet.Price = obj.Price;
                        db.TblMachineReadingDetails.Add(mdet);
                        if (db.SaveChanges() > 0)
                        {
                            TempData["MchMsg"] = "Added Machine Reading";
                        }
                        else
                        {
                            // When the first insert saves nothing, no message is set at all, and
                            // Index then shows an empty string.
                            TempData["MchMsg"] = "Try Again";
                        }
                    }
                }
            }
            return Redirect("/Admin/MachineRead");
         }

        public ActionResult CloseReadingByDate()
        {
            Petrol_BunkEntities db = new Petrol_BunkEntities();
            ViewBag.CloseStckMsg = TempData["CloseStckMsg"] == null ? "" : TempData["CloseStckMsg"] as string;
            ViewBag.MachineId = new SelectList(db.TblMachines.Where(x => x.RowStaus == 0).ToList(), "MachineId", "MachineName");
            return View();
        }
        public ActionResult CloseReadingByDate1()
        {
            Petrol_BunkEntities db = new Petrol_BunkEntities();
            ViewBag.CloseStckMsg = TempData["CloseStckMsg"] == null ? "" : TempData["CloseStckMsg"] as string;
            ViewBag.MachineId = new SelectList(db.TblMachines.Where(x => x.RowStaus == 0).ToList(), "MachineId", "MachineName");
          
            return View();
        }
        /// <summary>
        /// Returns "ReadingVal,Price" for the machine and date, for example "1200.50,96.70", or an
        /// empty string when no row matches.
        /// </summary>
        public JsonResult getReadings(string ReadingDate = "", int MachineId = 0)
        {
            string msg = "";
            Petrol_BunkEntities db = new Petrol_BunkEntities();
            string dt = Reverse_Date.ReverseYYYMMDD(ReadingDate);
            DateTime rdTime = Convert.ToDateTime(dt);
            TblMachineReading rding = db.TblMachineReadings.Where(x => x.MachineId == MachineId && x.ReadingDate == rdTime).FirstOrDefault();
            if (rding != null)
            {
                msg = rding.ReadingVal + "," + rding.Price;
            }
            else
            {
                msg = "";
            }
            return Json(msg, JsonRequestBehavior.AllowGet);
        }
        public JsonResult getMaxReading(string ReadingDate, int MachineId = 0)
        {
            string msg = "";
            Petrol_BunkEntities db = new Petrol_BunkEntities();
            string dt = Reverse_Date.ReverseYYYMMDD(ReadingDate);
            DateTime rdTime = Convert.ToDateTime(dt);
            // This matches on CloseReadingDate, the day after a closed reading, so it returns the
            // NextOpnReading computed when the previous day was closed.
            TblMachineReading rding = db.TblMachineReadings.Where(x => x.MachineId == MachineId && x.CloseReadingDate == rdTime).FirstOrDefault();
            if (rding != null)
            {
                msg = rding.NextOpnReading + "," + rding.Price;
            }        
            else
            {
                msg = "";
            }
            return Json(msg, JsonRequestBehavior.AllowGet);
        }

        public ActionResult CloseReadingByDate_Post(TblMachineReading obj = null, string ReadingDate = "")
        {
            Petrol_BunkEntities db = new Petrol_BunkEntities();
            TblMachineReading crob = new TblMachineReading();
            DateTime rddt = Convert.ToDateTime(Reverse_Date.ReverseYYYMMDD(ReadingDate));
            TblMachineReading reading = db.TblMachineReadings.Where(x => x.MachineId == obj.MachineId && x.ReadingDate == rddt).FirstOrDefault();
            if (reading != null)
            {
                reading.CloseReadingVal = obj.CloseReadingVal;
                reading.TotAmt = obj.TotAmt;
                reading.Sales = obj.Sales;
                reading.TestingLtr = obj.TestingLtr;
                reading.FindSales = obj.FindSales;
                reading.RowStatus = 0;
                reading.CloseReadingDate = obj.ReadingDate.Value.AddDays(1);
                // The next opening is the opening plus the closing value minus the testing litres,
                // with null inputs counted as 0 by Convert.ToDecimal; for example 1000 + 250 − 5
                // gives 1245.
                reading.NextOpnReading = Convert.ToDecimal(obj.ReadingVal) + Convert.ToDecimal(obj.CloseReadingVal) - Convert.ToDecimal(obj.TestingLtr);
                db.Entry(reading).State = System.Data.Entity.EntityState.Modified;
                if (db.SaveChanges() > 0)
                {
                    DateTime dt = obj.ReadingDate.Value.AddDays(1);
                    // This next-day check filters on date only, so a row for any machine on that
                    // date skips the seeding below.
                    TblMachineReading rdr = db.TblMachineReadings.Where(x => x.ReadingDate == dt).FirstOrDefault();
                    if (rdr == null)
                    {
                        // The seeded row opens the following day with the same computed value and
                        // the carried-over price, and its sales, testing and total counters start
                        // at 0.
                        crob.ReadingDate = rddt.AddDays(1);
                        crob.ReadingVal = Convert.ToDecimal(obj.ReadingVal) + Convert.ToDecimal(obj.CloseReadingVal) - Convert.ToDecimal(obj.TestingLtr); 
                        crob.InsertedDate = DateTime.Now;
                        crob.MachineId = obj.MachineId;
                        crob.Price = obj.Price;
                        crob.RowStatus = 0;
                        crob.Sales = 0;
                        crob.TestingLtr = 0;
                        crob.TotAmt = 0;
                        db.TblMachineReadings.Add(crob);
                        if (db.SaveChanges() > 0)
                        {
                            TempData["CloseStckMsg"] = "Updated Closing Stock";
                        }
                    }
                    else
                    {
                        // When a row already exists for the next date, it is left as it is and the
                        // message still reports success.
                        TempData["CloseStckMsg"] = "Updated Closing Stock";
                    }
                }
                else
                {
                    TempData["CloseStckMsg"] = "Try Again";
                }
            }
            else
            {
                TempData["CloseStckMsg"] = "Try Again";
            }
            // Success and failure both return to CloseReadingByDate1, which displays CloseStckMsg.
            return Redirect("/Admin/MachineRead/CloseReadingByDate1");
        }

        public ActionResult StockReportByMachine()
        {
            Petrol_BunkEntities db = new Petrol_BunkEntities();
            ViewBag.MchMsg = TempData["MchMsg"] == null ? "" : TempData["MchMsg"] as string;
            ViewBag.MachineId = new SelectList(db.TblMachines.Where(x => x.RowStaus == 0).ToList(), "MachineId", "MachineName");
            
            return View();
        }

        /// <summary>
        /// Only the query values are passed to the view here; this action loads no data itself.
        /// </summary>
        public ActionResult getStockReportByMachine(string ReadingDate, int MachineId = 0,string All="")
        {
            ViewBag.MachineId = MachineId;
            ViewBag.ReadingDate = ReadingDate;
            ViewBag.All = All;
            return View();
        }

        public ActionResult getCardPaymentDetails()
        {
            return View();
        }

        public ActionResult DigitalReport()
        {
            return View();
        }

        public ActionResult getDigitalReport(string date="",string type="")
        {
            // The date is only passed through ReverseYYYMMDD, not parsed, so the view receives the
            // reordered string.
            ViewBag.date =Reverse_Date.ReverseYYYMMDD(date);
            ViewBag.type = type;
            return View();
        }


    }
}
