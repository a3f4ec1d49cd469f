/*
 * Logs in as admin, checks the redirects for a good login and for logout, then checks that a wrong
 * password shows the login form again with an error.
 */
using System.Threading.Tasks;
using Xunit;

namespace Petrol_Bunk.Tests
{
    public class LoginTests
    {
        [Fact]
        public async Task AdminLoginGoesToEmployees_WrongPasswordShowsInvalidLogin_LogoutGoesHome()
        {
            // Redirects are not followed so that the Location headers can be read.
            var browser = new Browser(false);
            var response = await browser.Post("/Home/Login_Post", "LoginId", "admin", "Password", "admin");
            Assert.Equal("/Admin/ManageEmployee/AddEmployee", response.Headers.Location.ToString());
            Assert.Equal("/", (await browser.Client.GetAsync("/Home/Logout")).Headers.Location.ToString());

            // A fresh Browser with its own cookies and redirects followed, so the page body can be
            // read.
            string page = await new Browser().PostRead("/Home/Login_Post", "LoginId", "admin", "Password", "wrong");
            Assert.Contains("Invalid Login", page);
            Assert.Contains("name=\"LoginId\"", page);
        }
    }
}
