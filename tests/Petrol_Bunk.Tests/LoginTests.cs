using System.Threading.Tasks;
using Xunit;

namespace Petrol_Bunk.Tests
{
    public class LoginTests
    {
        [Fact]
        public async Task AdminLoginGoesToEmployees_WrongPasswordShowsInvalidLogin()
        {
            var response = await new Browser(false).Post("/Home/Login_Post", "LoginId", "admin", "Password", "admin");
            Assert.Equal("/Admin/ManageEmployee/AddEmployee", response.Headers.Location.ToString());

            string page = await new Browser().PostRead("/Home/Login_Post", "LoginId", "admin", "Password", "wrong");
            Assert.Contains("Invalid Login", page);
            Assert.Contains("name=\"LoginId\"", page);
        }
    }
}
