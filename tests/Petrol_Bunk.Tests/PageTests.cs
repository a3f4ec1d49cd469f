/*
 * Checks the date-reversing page and that each printable page shows the saved company name.
 */
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace Petrol_Bunk.Tests
{
    public class PageTests
    {
        private readonly Browser browser = new Browser();

        [Fact]
        public async Task ReverseDateTurnsDayFirstIntoYearFirst_EmptyFieldGivesNothing()
        {
            // A day-first 11-12-2026 is expected to come back year-first as 2026-12-11.
            Assert.Contains("<span id=\"date\">2026-12-11</span>", await browser.Get("/Total/ReverseDate?ReadingDate=11-12-2026"));
            Assert.Contains("<span id=\"date\"></span>", await browser.Get("/Total/ReverseDate?ReadingDate="));
        }

        [Theory]
        [InlineData("/Test/PDFFormatGenerate")]
        [InlineData("/Test/PDf1")]
        [InlineData("/Test/PDF2")]
        public async Task PrintablePageShowsCompanyName(string page)
        {
            // Reads whatever company name was last saved, for example by CustomerTests. The
            // assembly setting that runs tests one at a time keeps it from changing during this
            // test.
            string name = Regex.Match(await browser.Get("/Admin/Home"), "id=\"CmpName\" name=\"CmpName\" type=\"text\" value=\"([^\"]+)\"").Groups[1].Value;
            Assert.NotEqual("", name);
            Assert.Contains("<h2>" + name + "</h2>", await browser.Get(page));
        }
    }
}
