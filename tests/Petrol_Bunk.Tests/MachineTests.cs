/*
 * Exercises the machine reading pages: opening readings, closing stock and the next day's opening,
 * today's fuel price, and the digital payment reports. Most tests use Browser.UnusedDay, so a
 * day's readings belong to one test only. Dates are typed as dd-MM-yyyy. Several actions answer
 * with a JSON string, which is why the expected values include quotes.
 */
using System;
using System.Threading.Tasks;
using Xunit;

namespace Petrol_Bunk.Tests
{
    public class MachineTests
    {
        private readonly Browser browser = new Browser();

        /// <summary>
        /// Formats a date the way the forms take it, for example 5 March 2100 gives "05-03-2100".
        /// </summary>
        private static string Typed(DateTime day)
        {
            return day.ToString("dd-MM-yyyy");
        }

        private Task<string> PostOpening(int machine, DateTime day, string reading, string price)
        {
            return browser.PostRead("/Admin/MachineRead/MachineRead_Post", "MachineId", machine.ToString(), "ReadingDate", Typed(day), "ReadingVal", reading, "Price", price);
        }

        [Fact]
        public async Task OpeningReadingIsAnsweredByGetReadings_PostingAgainUpdatesIt()
        {
            DateTime day = Browser.UnusedDay();
            string readings = "/Admin/MachineRead/getReadings?MachineId=2&ReadingDate=" + Typed(day);
            // A day with no reading is expected to answer an empty JSON string.
            Assert.Equal("\"\"", await browser.Get(readings));

            Assert.Contains("Added Machine Reading", await PostOpening(2, day, "1000", "100.5"));
            // The answer is "reading,price", both with two decimals.
            Assert.Equal("\"1000.00,100.50\"", await browser.Get(readings));

            // Posting the same machine and day again updates the reading instead of adding a
            // second one.
            Assert.Contains("Updated Machine Details", await PostOpening(2, day, "1010", "101"));
            Assert.Equal("\"1010.00,101.00\"", await browser.Get(readings));
        }

        [Fact]
        public async Task ClosingGivesNextOpeningToGetMaxReading_AndShowsInStockReport()
        {
            DateTime day = Browser.UnusedDay();
            await PostOpening(2, day, "1000", "100");
            // Closing at 200 with 5 testing litres gives 195 sales, and 195 at a price of 100
            // comes to 19500.
            string page = await browser.PostRead("/Admin/MachineRead/CloseReadingByDate_Post", "MachineId", "2", "ReadingDate", Typed(day), "ReadingVal", "1000",
                "Price", "100", "CloseReadingVal", "200", "TestingLtr", "5", "Sales", "195", "FindSales", "195", "TotAmt", "19500");
            Assert.Contains("Updated Closing Stock", page);

            // The next day's opening is expected to be 1195.00, which is the 1000 opening plus the
            // 195 sold.
            Assert.Equal("\"1195.00,100.00\"", await browser.Get("/Admin/MachineRead/getMaxReading?MachineId=2&ReadingDate=" + Typed(day.AddDays(1))));
            // getReadings gives the same answer for the next day, though no opening was posted for
            // it.
            Assert.Equal("\"1195.00,100.00\"", await browser.Get("/Admin/MachineRead/getReadings?MachineId=2&ReadingDate=" + Typed(day.AddDays(1))));
            page = await browser.Get("/Admin/MachineRead/getStockReportByMachine?MachineId=2&ReadingDate=" + Typed(day));
            Assert.Contains("<td>200.00</td><td>5.00</td>", page);
            Assert.Contains("<td>19500.00</td><td>1195.00</td>", page);
        }

        [Fact]
        public async Task TodayPriceIsMachineOnesPriceForPetrol_NotSetForDieselWithoutReading()
        {
            // Uses machine 1 and today, so this row is shared with other runs of the test, and a
            // repeat post updates it.
            await PostOpening(1, DateTime.Today, "5000", "104.75");
            Assert.Equal("\"104.75\"", await browser.Get("/Admin/Payment/TodayPrice?Fuel=Petrol"));
            // The expected text depends on no diesel opening being set for today.
            Assert.Equal("\"Open Reading has not set\"", await browser.Get("/Admin/Payment/TodayPrice?Fuel=Diesel"));
        }

        [Fact]
        public async Task DigitalPaymentShowsInDailyReportOfItsType_CardInCardDetails()
        {
            // Unique reference numbers let each report be checked for one payment and not the
            // other.
            string card = Browser.Unique("C"), upi = Browser.Unique("U");
            string page = await browser.PostRead("/Admin/Payment/DigitalPayment_Post", "PetrolType", "Petrol", "Price", "100", "Litrs", "2", "Amt", "200",
                "PaymentType", "Card", "RefNo", card, "Remarks", "");
            Assert.Contains("Payment Recieved", page);
            await browser.PostRead("/Admin/Payment/DigitalPayment_Post", "PetrolType", "Diesel", "Price", "90", "Litrs", "1", "Amt", "90",
                "PaymentType", "UPI", "RefNo", upi, "Remarks", "");

            page = await browser.Get("/Admin/MachineRead/getDigitalReport?type=Card&date=" + Typed(DateTime.Today));
            Assert.Contains(card, page);
            Assert.DoesNotContain(upi, page);
            Assert.Contains(upi, await browser.Get("/Admin/MachineRead/getDigitalReport?type=UPI&date=" + Typed(DateTime.Today)));
            // The card details page is read with no date, so it is checked only for the presence
            // or absence of these two references.
            page = await browser.Get("/Admin/MachineRead/getCardPaymentDetails");
            Assert.Contains(card, page);
            Assert.DoesNotContain(upi, page);
        }
    }
}
