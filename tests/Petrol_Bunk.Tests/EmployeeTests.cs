/*
 * Covers the employee and expense admin pages. It checks adding an employee with a photo, editing
 * and deleting one, refusing a file that is not an image, attendance and its month report, and
 * expense heads with expenses filed under them. SaveEmployee posts a multipart form straight
 * through the shared HttpClient because the form can carry a file. IdOf then reads the new id from
 * the edit link after the name on the returned list page. Unique names and an unused far day keep
 * each test's rows apart from other runs.
 */
using System;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace Petrol_Bunk.Tests
{
    public class EmployeeTests
    {
        private readonly Browser browser = new Browser();

        // Saves an employee through the multipart form, with a photo where one is given, and returns the list page.
        private async Task<string> SaveEmployee(string id, string name, byte[] photo = null, string type = "Pump", string photoName = "photo.png")
        {
            // EmployeeId "0" adds a new employee, and a real id updates that one. The salary is
            // fixed at 9500 for every call.
            var form = new MultipartFormDataContent();
            form.Add(new StringContent(id), "EmployeeId");
            form.Add(new StringContent(name), "EmpName");
            form.Add(new StringContent("9500"), "SalAmt");
            form.Add(new StringContent(type), "EmpType");
            if (photo != null)
            {
                // The third argument sets the uploaded file name. The not-an-image test sends
                // "notes.txt" instead of the default "photo.png".
                form.Add(new ByteArrayContent(photo), "EmpImg", photoName);
            }
            var response = await browser.Client.PostAsync("/Admin/ManageEmployee/AddEmployee_Post", form);
            // Unlike Browser.PostRead, a failure here reports no response body.
            Assert.True(response.IsSuccessStatusCode);
            return await response.Content.ReadAsStringAsync();
        }

        private static string IdOf(string page, string name)
        {
            // Singleline lets ".*?" cross line breaks from the name cell to the first AddEmployee
            // link after it. The result is an empty string if none follows.
            return Regex.Match(page, "<td>" + name + "</td>.*?AddEmployee/(\\d+)\"", RegexOptions.Singleline).Groups[1].Value;
        }

        [Fact]
        public async Task EmployeeAddedWithPhotoIsListed_EditChangesNameAndType_DeleteRemovesIt()
        {
            string name = Browser.Unique("Emp");
            // The test expects these exact bytes back when it fetches the stored image, so the
            // file must be kept unchanged.
            byte[] photo = { 137, 80, 78, 71, 1, 2, 3 };
            string page = await SaveEmployee("0", name, photo);
            Assert.Contains("Added Employee Details", page);
            string id = IdOf(page, name);
            // Takes the /Images/ source of the img in the cell just before the name cell.
            string src = Regex.Match(page, "src=\"(/Images/[^\"]+)\"[^<]*</td>\\s*<td>" + name).Groups[1].Value;
            Assert.Equal(photo, await browser.Client.GetByteArrayAsync(src));

            // Editing without a photo and with the type changed to Manager. The id must stay the
            // same.
            page = await SaveEmployee(id, name + "X", null, "Manager");
            Assert.Contains("Updated Employee Details", page);
            Assert.Equal(id, IdOf(page, name + "X"));
            // The test expects an empty cell between the name and the type.
            Assert.Contains(name + "X</td><td></td><td>Manager</td>", page);

            // Deletion is a POST with the id in the path and no form fields.
            page = await browser.PostRead("/Admin/ManageEmployee/DeleteEmployee_Post/" + id);
            Assert.Contains("Deleted Employee Details", page);
            Assert.DoesNotContain(name, page);
        }

        [Fact]
        public async Task PhotoThatIsNotAnImageIsNotKept()
        {
            string name = Browser.Unique("Emp");
            string page = await SaveEmployee("0", name, new byte[] { 1, 2, 3 }, "Pump", "notes.txt");
            Assert.Contains("Added Employee Details", page);
            // The cell before the name, where the photo would be shown, is expected to be empty.
            Assert.Matches("<td>\\s*</td>\\s*<td>" + name + "</td>", page);
        }

        [Fact]
        public async Task AttendanceShowsTickedInEmployees_AndCountsInMonthReport()
        {
            string present = Browser.Unique("Emp"), absent = Browser.Unique("Emp");
            string presentId = IdOf(await SaveEmployee("0", present), present);
            string absentId = IdOf(await SaveEmployee("0", absent), absent);
            DateTime day = Browser.UnusedDay();

            // The date goes as yyyy-MM-dd here but as dd-MM-yyyy in the lookup below. Each list
            // carries a single id. The answer is a JSON string, hence the quotes.
            string answer = await browser.PostRead("/Admin/ManageEmployee/AddAttendance_Post", "dt", day.ToString("yyyy-MM-dd"), "TotalChk", presentId, "TotalUnCk", absentId);
            Assert.Equal("\"Attendance Added\"", answer);

            string page = await browser.Get("/Admin/ManageEmployee/getEmployees?date1=" + day.ToString("dd-MM-yyyy"));
            Assert.Contains("value=\"" + presentId + "\" checked=\"checked\" /> " + present, page);
            Assert.Contains("value=\"" + absentId + "\" /> " + absent, page);

            // The month is sent by its full name, formatted in the test machine's culture.
            page = await browser.Get("/Admin/ManageEmployee/getAttendanceReport?MnthName=" + day.ToString("MMMM") + "&Year=" + day.Year);
            // The ticked employee is expected to show 1 then 0 in the two count columns, and the
            // unticked one 0 then 1.
            Assert.Contains(present + "</td><td>1</td><td>0</td>", page);
            Assert.Contains(absent + "</td><td>0</td><td>1</td>", page);
        }

        [Fact]
        public async Task ExpenseHeadIsOfferedInExpenses_ExpenseIsListedUnderIt()
        {
            string head = Browser.Unique("Head");
            // A new head must first be added before it appears as an option on the expense form.
            Assert.Contains("Added Particulars", await browser.PostRead("/Admin/Expenditure/AddParticulars_Post", "Particulars", head));
            Assert.Contains("<option value=\"" + head + "\">", await browser.Get("/Admin/Expenditure/AddExpensive"));

            string page = await browser.PostRead("/Admin/Expenditure/AddExpensive_Post", "Particulars", head, "Amt", "1234.5", "Remarks", "bill");
            Assert.Contains("Added Expensives", page);
            // An amount of 1234.5 is expected to be listed with two decimals as 1234.50.
            Assert.Contains("<td>" + head + "</td><td>1234.50</td><td>bill</td>", page);
        }
    }
}
