/*
 * Tests a reflection target class and the MyWebControl example page run by the shared site
 * fixture. The reflection test reads non-public members of Test.TestClass. The page tests get the
 * page with a Browser and look for the expected script and markup in the decoded HTML. They then
 * post the form back with chosen fields and check what the page renders. Each post reuses the body
 * got first, so Browser.Post can resend that page's hidden fields.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    public class Issue9ReflectionTests
    {
        [Fact]
        public void TestClassAddsAndJoinsThroughReflection()
        {
            Test.TestClass t = new Test.TestClass();
            BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            // With Instance and NonPublic flags, GetField and GetMethod find private instance
            // members. Invoke with null arguments only works because Add and Join take no
            // parameters.
            Assert.Equal(99, typeof(Test.TestClass).GetField("privatefield2", flags).GetValue(t));
            Assert.Equal(100, typeof(Test.TestClass).GetMethod("Add", flags).Invoke(t, null));
            Assert.Equal("Love", typeof(Test.TestClass).GetMethod("Join", flags).Invoke(t, null));
        }
    }

    /// <summary>the MyWebControl example page, served by start.sh under /MyWebControl/.</summary>
    [Collection("site")]
    public class Issue9Tests
    {
        private const string page = "/MyWebControl/Default.aspx";
        private readonly SiteFixture site;

        public Issue9Tests(SiteFixture site)
        {
            this.site = site;
        }

        [Fact]
        public void WebDataGridShowsTheIdsOfTheCheckedRows()
        {
            Browser b = new Browser(site);
            string body = b.Get(page).Body;
            // Decoding lets the asserts compare attributes with their plain characters. Post still
            // gets the raw body, because Browser.Hidden decodes hidden values itself.
            string html = WebUtility.HtmlDecode(body);
            Assert.Contains("function CheckAll(obj,grdObj)", html);
            Assert.Contains("function CheckThis(obj,objall,grdObj)", html);
            Assert.Contains("name=\"dgList$ctl00$chkAll\" onclick=\"CheckAll(this,'dgList')\"", html);
            Assert.Contains("李四", html);
            // Collects, in page order, the generated names of the per-row checkboxes that are
            // wired to the header checkbox.
            List<string> rows = Regex.Matches(html, "name=\"(dgList\\$ctl\\d+\\$chkThis)\" onclick=\"CheckThis\\(this,dgList_ctl00_chkAll,'dgList'\\);\"")
                .Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            Assert.Equal(3, rows.Count);

            // Marks the first and third rows as "on", so the label lists 1,3. A checkbox absent
            // from the posted fields counts as unchecked, so the second post, with only the
            // button, gives an empty list.
            var fields = new Dictionary<string, string> { { "btnShow", "显示选中的ID" }, { rows[0], "on" }, { rows[2], "on" } };
            Assert.Contains("<span id=\"lblIds\">选中的ID: 1,3</span>", b.Post(page, body, fields).Body);
            fields = new Dictionary<string, string> { { "btnShow", "显示选中的ID" } };
            Assert.Contains("<span id=\"lblIds\">选中的ID: </span>", b.Post(page, body, fields).Body);
        }

        [Fact]
        public void TxtNumberHasItsDigitHandlersAndKeepsAPostedValue()
        {
            Browser b = new Browser(site);
            string body = b.Get(page).Body;
            // The match runs from the txtNumber input to the end of its line, so the attribute
            // asserts look only at that tag.
            Match box = Regex.Match(WebUtility.HtmlDecode(body), "<input [^\\n]*name=\"txtNumber\"[^\\n]*");
            Assert.Contains("onkeypress=\"return event.keyCode>=48&&event.keyCode<=57\"", box.Value);
            Assert.Contains("onpaste=\"var s=clipboardData.getData('text'); if(!/\\D/.test(s))", box.Value);
            Assert.Contains("onkeyup=\"if(/(^0+)/.test(value))", box.Value);

            var fields = new Dictionary<string, string> { { "btnShow", "显示选中的ID" }, { "txtNumber", "2024" } };
            // A value posted for txtNumber must come back in the rendered value attribute.
            Assert.Contains("value=\"2024\" name=\"txtNumber\"", b.Post(page, body, fields).Body);
            // A bare control with no page; its non-public OnPreRender is invoked through
            // reflection to check that it raises PreRender.
            var t = new MyWebControl.TxtNumber();
            bool preRender = false;
            t.PreRender += (s, e) => preRender = true;
            typeof(MyWebControl.TxtNumber).GetMethod("OnPreRender", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(t, new object[] { System.EventArgs.Empty });
            Assert.True(preRender);
        }
    }
}
