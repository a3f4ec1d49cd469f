/*
 * Drives the customer side of the admin pages over HTTP: saving the company details, adding,
 * editing and deleting a customer, and a credit ledger entry settled by a full payment. A new
 * customer's id is not returned by the add form, so AddCustomer finds it by searching the credit
 * customer list and reading the number from the PaidHistory link next to the name. Names come from
 * Browser.Unique, so a match can only be this test's own row and not one left by another run.
 */
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace Petrol_Bunk.Tests
{
    public class CustomerTests
    {
        private readonly Browser browser = new Browser();

        // Adds a customer through the form and finds its id through the ledger's search.
        private async Task<string> AddCustomer(string name)
        {
            // CustId 0 asks the action to add a customer. The edit further down posts the real id
            // to the same action.
            await browser.PostRead("/Admin/Customer/AddCustomer_Post", "CustId", "0", "CustName", name, "Mob", "9000", "Address", "Town");
            // Searches with six characters taken from index 2 of the name. For "Cust1a2b3c4d" that
            // is "st1a2b", so the name needs at least eight characters.
            string list = await browser.Get("/Admin/CreaditTrans/getCustomerList?SearchKey=" + name.Substring(2, 6));
            // Gives an empty string when no link matches, which the caller checks with
            // Assert.NotEqual.
            return Regex.Match(list, "PaidHistory/(\\d+)\">" + name).Groups[1].Value;
        }

        [Fact]
        public async Task CompanyDetailsSavedComeBackOnAdminHome()
        {
            string name = Browser.Unique("Fuels ");
            // CmpId 1 overwrites the one company row. PageTests later reads the name saved here
            // from the admin home page.
            string page = await browser.PostRead("/Admin/Home/Company_post", "CmpId", "1", "CmpName", name, "Mob", "98765", "GSTNo", "GST42", "Address", "Main Road");
            Assert.Contains("Updated Company Details", page);
            page = await browser.Get("/Admin/Home");
            Assert.Contains("value=\"" + name + "\"", page);
            Assert.Contains("value=\"GST42\"", page);
        }

        [Fact]
        public async Task CustomerAddedIsListed_EditChangesIt_DeleteRemovesIt()
        {
            string name = Browser.Unique("Cust");
            string id = await AddCustomer(name);
            Assert.NotEqual("", id);
            Assert.Contains(name, await browser.Get("/Admin/Customer/Index"));

            Assert.Contains("value=\"" + name + "\"", await browser.Get("/Admin/Customer/AddCustomer/" + id));
            string page = await browser.PostRead("/Admin/Customer/AddCustomer_Post", "CustId", id, "CustName", name + "X", "Mob", "9001", "Address", "Town");
            Assert.Contains("Updated Customer Details", page);
            Assert.Contains(name + "X", await browser.Get("/Admin/Customer/Index"));

            // Deletion is a plain GET on the id, and the page returned confirms it.
            Assert.Contains("Deleted Customer Details", await browser.Get("/Admin/Customer/CustomerDelete/" + id));
            Assert.DoesNotContain(name, await browser.Get("/Admin/Customer/Index"));
            // After the delete, a search on the full name is expected to report no match.
            Assert.Contains("No customer matches", await browser.Get("/Admin/CreaditTrans/getCustomerList?SearchKey=" + name));
        }

        [Fact]
        public async Task LedgerEntryKeepsBalance_FullPaymentSettlesIt()
        {
            string id = await AddCustomer(Browser.Unique("Cust"));
            Assert.Contains("No entries yet", await browser.Get("/Admin/CreaditTrans/getCustomerWiseReport/" + id));

            // Five litres at 100 come to 500. Paying 200 of that leaves the 300.00 balance checked
            // below.
            string page = await browser.PostRead("/Admin/CreaditTrans/PaidHistory_Post", "CustomerId", id, "PetrolType", "Petrol", "Litrs", "5",
                "Price", "100", "Amt", "500", "PaidAmt", "200", "PaymentType", "Cash", "RefNo", "R1", "Remarks", "first");
            Assert.Contains("Updated Customer Ledger", page);
            Assert.Contains("balance: <span id=\"balance\">300.00</span>", page);
            Assert.Contains("<td>500.00</td>", page);
            // The same report is reached here with the id as a query string instead of a path
            // segment.
            Assert.Contains("balance: <span id=\"balance\">300.00</span>", await browser.Get("/Admin/CreaditTrans/getCustomerWiseReport?id=" + id));

            // The full-payment form is expected to be prefilled with the remaining 300.00.
            Assert.Contains("value=\"300.00\"", await browser.Get("/Admin/CreaditTrans/MakeFullPayment/" + id));
            // Paying the whole remainder of 300 is expected to bring the balance to 0.00.
            page = await browser.PostRead("/Admin/CreaditTrans/MakeFullPayment_Post", "id", id, "RemAmt", "300", "PaymentType", "UPI", "Remarks", "settled");
            Assert.Contains("Full Amount Paid", page);
            Assert.Contains("balance: <span id=\"balance\">0.00</span>", page);
        }
    }
}
