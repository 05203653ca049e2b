/*
 * Test harness for the "site" collection, which shares one SiteFixture through SiteCollection. The
 * fixture deletes the SQLite database file and uploaded files, reads SystemKeys from web.config,
 * and runs start.sh on two free loopback ports. It then polls Default.aspx until the site answers,
 * and Dispose kills the script. Browser wraps an HttpClient with its own cookies and no redirect
 * following, and Post merges a page's hidden fields with the test's fields. AddUser and SignIn use
 * the same Keys with util.MD5Encrypt, so a test can create a user and sign in without the login
 * page.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using studyBLL.command;
using studyDAT;
using studyDAT.lib;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Starts the site with start.sh on free loopback ports, on a fresh database, for the tests of the "site" collection.
    /// </summary>
    public class SiteFixture : IDisposable
    {
        public static readonly string Root = findRoot();
        public static readonly string SiteDir = Path.Combine(Root, "003_study", "src");
        public readonly string Url;
        public readonly string Keys;
        private readonly Process process;

        private static string findRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "start.sh"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }

        /// <summary>two free loopback ports, for nginx and for fastcgi-mono-server4.</summary>
        private static int[] freePorts()
        {
            // Port 0 lets the system pick a free port. Both listeners start before either stops,
            // so the two ports differ.
            TcpListener[] l = { new TcpListener(IPAddress.Loopback, 0), new TcpListener(IPAddress.Loopback, 0) };
            foreach (TcpListener t in l) t.Start();
            int[] ports = l.Select(t => ((IPEndPoint)t.LocalEndpoint).Port).ToArray();
            foreach (TcpListener t in l) t.Stop();
            return ports;
        }

        public SiteFixture()
        {
            SqliteDb.DataDir = Path.Combine(SiteDir, "App_Data");
            File.Delete(Path.Combine(SqliteDb.DataDir, "study.db"));
            // emptied, but for the default avatars that git tracks in UserFile/Images/public
            string keep = Path.Combine(SiteDir, "UserFile", "Images", "public") + "/";
            // Files are deleted and directories removed recursively. A directory that lies on the
            // path to keep is spared. UserFile/Images is spared in the UserFile pass, then emptied
            // in its own pass, all but public.
            foreach (string files in new[] { "UserFile", "CompanyFile", Path.Combine("UserFile", "Images") })
                if (Directory.Exists(Path.Combine(SiteDir, files)))
                    foreach (string entry in Directory.GetFileSystemEntries(Path.Combine(SiteDir, files)))
                        if (File.Exists(entry)) File.Delete(entry);
                        else if (!keep.StartsWith(entry + "/")) Directory.Delete(entry, true);
            // The value of the add element whose key is SystemKeys; AddUser and SignIn encrypt
            // with it.
            Keys = XDocument.Load(Path.Combine(SiteDir, "web.config")).Descendants("add")
                .First(a => (string)a.Attribute("key") == "SystemKeys").Attribute("value").Value;
            int[] ports = freePorts();
            Url = "http://127.0.0.1:" + ports[0];
            // The first port is the one Url points at; both are passed to start.sh in order.
            process = Process.Start(new ProcessStartInfo("bash", "start.sh " + ports[0] + " " + ports[1]) { WorkingDirectory = Root, UseShellExecute = false });
            // The site counts as up once Default.aspx answers with 302 Found. Request errors are
            // swallowed only before the 90 second deadline; any other status keeps polling every
            // half second until the TimeoutException.
            DateTime until = DateTime.Now.AddSeconds(90);
            while (true)
            {
                try
                {
                    if (new Browser(this).Get("/Default.aspx").StatusCode == HttpStatusCode.Found) break;
                }
                catch (Exception) when (DateTime.Now < until)
                {
                }
                if (DateTime.Now > until) throw new TimeoutException("the site did not start");
                Thread.Sleep(500);
            }
        }

        public void Dispose()
        {
            // Kills the process started for start.sh by its id, then waits up to ten seconds for
            // it to exit.
            Process.Start("kill", process.Id.ToString()).WaitForExit();
            process.WaitForExit(10000);
        }

        /// <summary>a new user of the company, whose password is "123456".</summary>
        public int AddUser(string name, int roleId, int companyId)
        {
            // The password is stored as util.MD5Encrypt of "123456" with Keys. The int
            // DbHelper.Insert gives back is returned.
            return DbHelper.Insert("insert into z_userinfo (uName, uPwd, uRealName, uSex, uAge, cId, rId, uDateTime) values (@0, @1, @2, '男', '1990-01-01', @3, @4, @5)",
                name, util.MD5Encrypt("123456", Keys), name + "的名字", companyId, roleId, DateTime.Now);
        }

        /// <summary>a browser signed in as the user, with the cookie szUserInfo written as z_Login.getUserInfo writes it.</summary>
        public Browser SignIn(int uId)
        {
            Browser b = new Browser(this);
            // The aliases rId as uRoleId and cId as uCompanyId become cookie keys. Rows[0] fails
            // when no user has this uId.
            var row = DbHelper.Table("select uId, uName, uRealName, rId as uRoleId, cId as uCompanyId, uSex, uAge, uImgMax, uImgMin from z_userinfo where uId=@0", uId).Rows[0];
            // Each column gives name=encrypted value, joined with '&', as in uId=…&uName=…, with
            // every value passed through MD5Encrypt with Keys.
            var cookie = new Cookie("szUserInfo", string.Join("&", row.Table.Columns.Cast<System.Data.DataColumn>()
                .Select(c => c.ColumnName + "=" + util.MD5Encrypt(row[c].ToString(), Keys))));
            // Scoped to the site Url so the HttpClient sends it with every request.
            b.Cookies.Add(new Uri(Url), cookie);
            return b;
        }
    }

    /// <summary>Shorthands the tests share.</summary>
    public static class Shared
    {
        /// <summary>form fields from name, value pairs.</summary>
        public static Dictionary<string, string> F(params string[] pairs)
        {
            var d = new Dictionary<string, string>();
            // Later pairs overwrite earlier ones with the same name: F("a","1","a","2") gives a=2.
            // An odd count fails on the last name.
            for (int i = 0; i < pairs.Length; i += 2) d[pairs[i]] = pairs[i + 1];
            return d;
        }

        /// <summary>a new company.</summary>
        public static int company(string name)
        {
            return DbHelper.Insert("insert into z_compayinfo (cName) values (@0)", name);
        }
    }

    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<SiteFixture>
    {
    }

    /// <summary>A page as the browser got it.</summary>
    public class Response
    {
        public HttpStatusCode StatusCode;
        public string Location;
        public string Body;
    }

    /// <summary>Gets pages and posts their forms, keeping cookies; redirects are not followed.</summary>
    public class Browser
    {
        private readonly SiteFixture site;
        public readonly CookieContainer Cookies = new CookieContainer();
        private readonly HttpClient client;

        public Browser(SiteFixture site)
        {
            this.site = site;
            // With redirects off, tests see the 302 status and its Location. The long timeout
            // covers slow first page loads.
            client = new HttpClient(new HttpClientHandler { CookieContainer = Cookies, AllowAutoRedirect = false }) { Timeout = TimeSpan.FromSeconds(120) };
        }

        private Response send(HttpRequestMessage request)
        {
            // Blocks on the async calls, so each request finishes before the method returns.
            HttpResponseMessage r = client.SendAsync(request).Result;
            return new Response
            {
                StatusCode = r.StatusCode,
                Location = r.Headers.Location == null ? null : r.Headers.Location.ToString(),
                Body = r.Content.ReadAsStringAsync().Result
            };
        }

        public Response Get(string path)
        {
            return send(new HttpRequestMessage(HttpMethod.Get, site.Url + path));
        }

        /// <summary>the hidden fields of a page's form (__VIEWSTATE, __EVENTVALIDATION, ...).</summary>
        public static Dictionary<string, string> Hidden(string page)
        {
            // Matches only inputs whose attributes come in the order type, name, id, value. Values
            // are decoded as a browser would send them; a repeated name makes ToDictionary throw.
            return Regex.Matches(page, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
                .Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
        }

        /// <summary>posts the form of the page at <paramref name="path"/>, as got before, with the given fields and files.</summary>
        public Response Post(string path, string page, IDictionary<string, string> fields, IDictionary<string, Tuple<string, byte[]>> files = null)
        {
            MultipartFormDataContent content = new MultipartFormDataContent();
            Dictionary<string, string> all = Hidden(page);
            // Fields passed by the test replace hidden fields of the same name.
            foreach (var f in fields) all[f.Key] = f.Value;
            foreach (var f in all) content.Add(new StringContent(f.Value), f.Key);
            if (files != null)
                foreach (var f in files) content.Add(new ByteArrayContent(f.Value.Item2), f.Key, f.Value.Item1);
            return send(new HttpRequestMessage(HttpMethod.Post, site.Url + path) { Content = content });
        }
    }
}
