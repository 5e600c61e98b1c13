using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web;

namespace Obout.Interface.Tests
{
    /// <summary>
    /// The hosted test site (tests/run.sh serves it on 127.0.0.1, port TEST_HTTP_PORT): GETs a
    /// page and posts it back with its __VIEWSTATE and __EVENTVALIDATION, as a browser would.
    /// </summary>
    public static class Site
    {
        private static readonly HttpClient client = new HttpClient
        {
            BaseAddress = new Uri("http://127.0.0.1:" + (Environment.GetEnvironmentVariable("TEST_HTTP_PORT") ?? "8181") + "/"),
            Timeout = TimeSpan.FromMinutes(2)
        };

        public static string Get(string path)
        {
            return client.GetStringAsync(path).Result;
        }

        /// <summary>
        /// Posts the page back with the given fields; a field "H:name" is sent as a header instead.
        /// Returns the status code and the body.
        /// </summary>
        public static KeyValuePair<int, string> PostBack(string path, params string[] fields)
        {
            string page = Get(path);
            List<KeyValuePair<string, string>> form = new List<KeyValuePair<string, string>>();
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, path);
            foreach (string name in new[] { "__VIEWSTATE", "__EVENTVALIDATION" })
            {
                Match hidden = Regex.Match(page, "id=\"" + name + "\" value=\"([^\"]*)\"");
                if (hidden.Success)
                {
                    form.Add(new KeyValuePair<string, string>(name, HttpUtility.HtmlDecode(hidden.Groups[1].Value)));
                }
            }
            foreach (string field in fields)
            {
                string[] pair = field.Split(new[] { '=' }, 2);
                if (pair[0].StartsWith("H:"))
                {
                    request.Headers.Add(pair[0].Substring(2), pair[1]);
                }
                else
                {
                    form.Add(new KeyValuePair<string, string>(pair[0], pair[1]));
                }
            }
            request.Content = new FormUrlEncodedContent(form);
            HttpResponseMessage response = client.SendAsync(request).Result;
            return new KeyValuePair<int, string>((int)response.StatusCode, response.Content.ReadAsStringAsync().Result);
        }

        /// <summary>
        /// Posts the example page back and returns what its result label shows.
        /// </summary>
        public static string ExampleResult(params string[] fields)
        {
            KeyValuePair<int, string> response = PostBack("Default.aspx", fields);
            Match label = Regex.Match(response.Value, "<span id=\"lblResult\">(.*?)</span>", RegexOptions.Singleline);
            if (!label.Success)
            {
                throw new Exception("No result label in the response: " + response.Value);
            }
            return HttpUtility.HtmlDecode(label.Groups[1].Value);
        }
    }
}
