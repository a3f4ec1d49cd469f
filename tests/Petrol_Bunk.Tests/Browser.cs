using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

// The tests share the company row and the running program: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Petrol_Bunk.Tests
{
    // Talks to the running program at http://127.0.0.1:8080 as a browser does, with its own cookies.
    public class Browser
    {
        public readonly HttpClient Client;

        /// <summary>
        /// Passing false lets a test see a redirect itself rather than the page it leads to. Each
        /// Browser keeps its own cookies, so its session, and TempData set before a redirect, reach
        /// the next page.
        /// </summary>
        public Browser(bool followRedirects = true)
        {
            var handler = new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = followRedirects };
            Client = new HttpClient(handler) { BaseAddress = new Uri("http://127.0.0.1:8080") };
        }

        public async Task<string> Get(string path)
        {
            var response = await Client.GetAsync(path);
            string body = await response.Content.ReadAsStringAsync();
            // The failure message carries the body, so a server error page shows in the test
            // output.
            Assert.True(response.IsSuccessStatusCode, path + ": " + body);
            return body;
        }

        /// <summary>
        /// Fields are name, value, name, value. An odd count throws on the last name. The status is
        /// not checked here, unlike PostRead.
        /// </summary>
        public Task<HttpResponseMessage> Post(string path, params string[] fields)
        {
            var form = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < fields.Length; i += 2)
            {
                form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            }
            return Client.PostAsync(path, new FormUrlEncodedContent(form));
        }

        public async Task<string> PostRead(string path, params string[] fields)
        {
            var response = await Post(path, fields);
            string body = await response.Content.ReadAsStringAsync();
            Assert.True(response.IsSuccessStatusCode, path + ": " + body);
            return body;
        }

        // A name no other test or run has used, so that each test finds its own rows.
        public static string Unique(string prefix)
        {
            // The prefix plus 8 hex characters, so Unique("Cust") gives 12 characters.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        // A day far from today that no other test or run has used, so that its rows are the test's own.
        public static DateTime UnusedDay()
        {
            // Picks a day up to 300000 days after, about 821 years.
            return new DateTime(2100, 1, 1).AddDays(new Random().Next(300000));
        }
    }
}
