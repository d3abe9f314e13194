/*
 * Drives the site as a browser would, using plain HTTP requests and regular expressions over the
 * returned HTML. Every request goes through Send, which stores the page text, its final address
 * and the path that the next Post returns to. Send uses one cookie container for all requests, so
 * the server session lasts across calls. Post rebuilds the form from the page's hidden fields,
 * sets the event fields, then lays the caller's fields over them, and Click, PostBack and
 * SelectRow all end in Post. Post reads Html, so a Get must come first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace Backend.Tests
{
    /// <summary>
    /// A user of the cricket site over 127.0.0.1: keeps the session cookie, reads a page's hidden
    /// fields and posts its form back as a browser does for a button, a link button or a grid row.
    /// </summary>
    public class Browser
    {
        public static readonly string Site = Environment.GetEnvironmentVariable("CRICKET_SITE") ?? "http://127.0.0.1:8014/";

        private readonly CookieContainer _cookies = new CookieContainer();
        /// <summary>
        /// Path and query of the last response without the leading slash, so Post returns to the
        /// page actually reached after redirects.
        /// </summary>
        private string _path;

        public string Html { get; private set; }

        /// <summary>Where the last request ended, after redirects.</summary>
        public string Address { get; private set; }

        public Browser Get(string path)
        {
            return Send(path, null);
        }

        /// <summary>Posts the current page's form with the given fields; a button's name goes in fields.</summary>
        public Browser Post(IDictionary<string, string> fields, string eventTarget = "", string eventArgument = "")
        {
            var form = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(Html, "<input[^>]*type=\"hidden\"[^>]*>"))
            {
                // Values are HTML-decoded here because the body below URL-encodes them again. A
                // repeated name keeps the last value.
                form[Attribute(input.Value, "name")] = WebUtility.HtmlDecode(Attribute(input.Value, "value"));
            }
            // These are set after the hidden fields so they replace the page's values, and before
            // the caller's fields so a caller can still override them.
            form["__EVENTTARGET"] = eventTarget;
            form["__EVENTARGUMENT"] = eventArgument;
            foreach (var field in fields) form[field.Key] = field.Value;
            var body = new StringBuilder();
            foreach (var field in form)
            {
                // Each name and value is percent-encoded and the pairs are joined with "&", with
                // null written as empty; for example, a field a with value "1 2" gives a=1%202.
                body.Append(body.Length == 0 ? "" : "&").Append(Uri.EscapeDataString(field.Key)).Append('=').Append(Uri.EscapeDataString(field.Value ?? ""));
            }
            return Send(_path, body.ToString());
        }

        public Browser Click(string button, params string[] fields)
        {
            var form = new Dictionary<string, string> { { button, "x" } };
            // The remaining arguments are read as name and value pairs; with three entries, the
            // third is ignored.
            for (int i = 0; i + 1 < fields.Length; i += 2) form[fields[i]] = fields[i + 1];
            return Post(form);
        }

        /// <summary>A link button or a grid row posts back through __doPostBack.</summary>
        public Browser PostBack(string target, string argument = "")
        {
            return Post(new Dictionary<string, string>(), target, argument);
        }

        /// <summary>Selects the row of a grid that shows the given text, as a click on it does.</summary>
        public Browser SelectRow(string grid, string text)
        {
            // If the text is on the third data row, the argument is "Select$2".
            return PostBack(grid, "Select$" + RowIndex(grid, text));
        }

        private int RowIndex(string grid, string text)
        {
            var rows = Rows(grid);
            var index = rows.FindIndex(r => r.Contains(text));
            // The message lists every row so a failed lookup shows what the grid held.
            if (index < 0) throw new InvalidOperationException(text + " is not in " + grid + ": " + string.Join(" | ", rows));
            return index;
        }

        /// <summary>The text of each data row of a grid, its cells joined by "|".</summary>
        public List<string> Rows(string grid)
        {
            // If no table has that id, Groups[1].Value is empty and no rows are returned.
            var table = Regex.Match(Html, "<table[^>]*id=\"" + grid + "\"[^>]*>(.*?)</table>", RegexOptions.Singleline).Groups[1].Value;
            var rows = new List<string>();
            foreach (Match row in Regex.Matches(table, "<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline))
            {
                // Rows holding a th cell are headers and are skipped, so indices count data rows
                // only.
                if (row.Value.Contains("<th")) continue;
                var cells = new List<string>();
                foreach (Match cell in Regex.Matches(row.Groups[1].Value, "<td[^>]*>(.*?)</td>", RegexOptions.Singleline))
                {
                    // Tags inside a cell are removed before decoding and trimming, so a link
                    // around Bob gives "Bob".
                    cells.Add(WebUtility.HtmlDecode(Regex.Replace(cell.Groups[1].Value, "<[^>]*>", "")).Trim());
                }
                rows.Add(string.Join("|", cells));
            }
            return rows;
        }

        /// <summary>The name of the submit button that shows the given text (a repeater's item).</summary>
        public string ButtonNamed(string text)
        {
            foreach (Match input in Regex.Matches(Html, "<input[^>]*type=\"submit\"[^>]*>"))
            {
                // The first submit button whose decoded value equals the text wins.
                if (WebUtility.HtmlDecode(Attribute(input.Value, "value")) == text) return Attribute(input.Value, "name");
            }
            throw new InvalidOperationException("No button " + text);
        }

        public string Text(string id)
        {
            var span = Regex.Match(Html, "<span[^>]*id=\"" + id + "\"[^>]*>(.*?)</span>", RegexOptions.Singleline);
            return span.Success ? WebUtility.HtmlDecode(span.Groups[1].Value) : null;
        }

        public string Option(string select, string text)
        {
            var list = Regex.Match(Html, "<select[^>]*name=\"" + select + "\"[^>]*>(.*?)</select>", RegexOptions.Singleline).Groups[1].Value;
            // The text is escaped so it matches literally and must equal the option's text
            // exactly. An absent option gives an empty string.
            return Regex.Match(list, "<option[^>]*value=\"([^\"]*)\"[^>]*>" + Regex.Escape(text) + "</option>").Groups[1].Value;
        }

        private static string Attribute(string tag, string name)
        {
            // The \b keeps name from matching the end of a longer word, so "value" does not match
            // myvalue=. An absent attribute gives an empty string.
            return Regex.Match(tag, "\\b" + name + "=\"([^\"]*)\"").Groups[1].Value;
        }

        private Browser Send(string path, string body)
        {
            var request = (HttpWebRequest)WebRequest.Create(new Uri(new Uri(Site), path));
            request.CookieContainer = _cookies;
            // 60000 milliseconds, one minute, for each request.
            request.Timeout = 60000;
            if (body != null)
            {
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                var bytes = Encoding.UTF8.GetBytes(body);
                using (var stream = request.GetRequestStream()) stream.Write(bytes, 0, bytes.Length);
            }
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException e) when (e.Response != null)
            {
                // Error statuses raise WebException, and their response is read like any other, so
                // Html holds the error page.
                response = (HttpWebResponse)e.Response;
            }
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                Html = reader.ReadToEnd();
                Address = response.ResponseUri.AbsolutePath;
                // Unlike Address, this keeps the query string, so a postback returns to the same
                // page arguments.
                _path = response.ResponseUri.PathAndQuery.TrimStart('/');
            }
            return this;
        }
    }
}
