/*
 * End-to-end tests for the operator pages: they drive the site's pages through a Browser from the
 * shared SiteFixture, fill forms with the text boxes each page shows, and check results in the
 * page bodies, in web.config and in the database through DbHelper and the BLL classes. They cover
 * operator registration with folder setup, login and password change, company and company
 * administrator registration, editing and deletion, menu rights by company and role, and paging of
 * the company list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using studyBLL;
using studyBLL.command;
using studyDAT;
using Xunit;

namespace Tests
{
    /// <summary>
    /// xUnit runs the classes of one collection one after another and hands each the same
    /// SiteFixture.
    /// </summary>
    [Collection("site")]
    public class Issue3Tests
    {
        private readonly SiteFixture site;

        public Issue3Tests(SiteFixture site)
        {
            this.site = site;
        }

        /// <summary>a browser signed in as a new operator.</summary>
        private Browser operatorBrowser(string name)
        {
            // The password is hashed with the site's keys as z_sysadmin.IsPwd hashes it, so
            // signing in with the plain "op-pwd" matches; the name is reused as the real name.
            DbHelper.Execute("insert into z_sysadmin (sName, sPwd, sRealName) values (@0, @1, @0)", name, util.MD5Encrypt("op-pwd", site.Keys));
            Browser b = new Browser(site);
            // The login answers "ok" on success; later calls on this Browser act as the operator,
            // unlike a fresh Browser, which the tests see redirected to Login.aspx.
            Assert.Equal("ok", b.Get("/SysAdmin/Login.aspx?login=1&n=" + name + "&p=op-pwd&b=2").Body);
            return b;
        }

        private static string value(string page, string id)
        {
            // Matches only when the id comes before value in the same tag; with no match
            // Groups[1].Value is "", so a missing box reads as empty.
            return WebUtility.HtmlDecode(Regex.Match(page, "id=\"" + id + "\"[^>]*value=\"([^\"]*)\"").Groups[1].Value);
        }

        /// <summary>the form's text boxes as the page shows them, changed by the given name/value pairs.</summary>
        private static Dictionary<string, string> form(string page, params string[] pairs)
        {
            var d = new Dictionary<string, string>();
            // Every text box becomes a name/value pair, HTML-decoded, so an unchanged post sends
            // back what the page showed.
            foreach (Match m in Regex.Matches(page, "<input [^>]*type=\"text\"[^>]*>"))
                d[Regex.Match(m.Value, "name=\"([^\"]*)\"").Groups[1].Value] = WebUtility.HtmlDecode(Regex.Match(m.Value, "value=\"([^\"]*)\"").Groups[1].Value);
            // Pairs override shown boxes or add fields such as the submit button; an odd count
            // throws on pairs[i + 1].
            for (int i = 0; i < pairs.Length; i += 2) d[pairs[i]] = pairs[i + 1];
            return d;
        }

        private static string webConfigValue(string key)
        {
            // Reloads the file on each call, so it sees what a page has just saved; First throws
            // when the key is absent.
            return XDocument.Load(Path.Combine(SiteFixture.SiteDir, "web.config")).Descendants("add")
                .First(a => (string)a.Attribute("key") == key).Attribute("value").Value;
        }

        [Fact]
        public void OperatorIsRegisteredWithFoldersLogsInAndChangesPassword()
        {
            DbHelper.Execute("delete from z_sysadmin"); // a fresh site, whose first operator registers without signing in
            Browser b = new Browser(site);
            // "0" means no operator has the name yet.
            Assert.Equal("0", b.Get("/SysAdmin/aRegisAdmin.aspx?type=regisAdmin&adminName=i3_op").Body);
            string page = b.Get("/SysAdmin/aRegisAdmin.aspx").Body;
            // The first step's submit leads to the folder page rather than finishing.
            Response folders = b.Post("/SysAdmin/aRegisAdmin.aspx", page, form(page, "adminName", "i3_op", "pwd", "first", "pwdOk", "first",
                "stype", "1", "realName", "运营商乙", "phone", "123", "email", "op+1@i3.cn", "address", "路1", "enter", "下一步"));
            // The folder boxes come prefilled with the current coursewareRar and coursewareHtml
            // settings.
            string rar = value(folders.Body, "fileRarPath"), html = value(folders.Body, "serverPath");
            Assert.Equal(webConfigValue("coursewareRar"), rar);
            Assert.Equal(webConfigValue("coursewareHtml"), html);
            string action = WebUtility.HtmlDecode(Regex.Match(folders.Body, "action=\"([^\"]*)\"").Groups[1].Value);
            string config = Path.Combine(SiteFixture.SiteDir, "web.config");
            // The page writes web.config, so its bytes are kept to restore in the finally block.
            byte[] original = File.ReadAllBytes(config);
            try
            {
                // Finishing saves both paths into web.config and redirects to the folder settings
                // page.
                Response saved = b.Post(action, folders.Body, form(folders.Body, "fileRarPath", rar + "i3/", "serverPath", html + "i3/", "enter", "完成"));
                Assert.Equal("/SysAdmin/aFolderSet.aspx", saved.Location);
                Assert.Equal(rar + "i3/", webConfigValue("coursewareRar"));
                Assert.Equal(html + "i3/", webConfigValue("coursewareHtml"));
                // Once an operator exists, a browser without sign-in is sent to the login page and
                // no operator is stored for the name in the action.
                Response visitor = new Browser(site).Post(action.Replace("i3_op", "i3_op2"), folders.Body, form(folders.Body, "enter", "完成"));
                Assert.Equal("/SysAdmin/Login.aspx", visitor.Location);
                Assert.Equal(0, z_sysadmin.IsRegisterAdmin("i3_op2"));
            }
            finally
            {
                // Mono's Configuration.Save rewrites the whole file even for unchanged values
                if (!File.ReadAllBytes(config).SequenceEqual(original)) File.WriteAllBytes(config, original);
            }
            // The name now answers "1", as it is taken.
            Assert.Equal("1", b.Get("/SysAdmin/aRegisAdmin.aspx?type=regisAdmin&adminName=i3_op").Body);
            // The '+' in the email survives the form post unchanged.
            Assert.Equal("op+1@i3.cn", DbHelper.Scalar("select sEmail from z_sysadmin where sName='i3_op'"));

            Assert.Equal("ok", b.Get("/SysAdmin/Login.aspx?login=1&n=i3_op&p=first&b=2").Body);
            Assert.Contains("运营商乙", b.Get("/Admin/top.aspx").Body);
            string create = "/SysAdmin/isCreateDir.aspx?type=create&rarPath=../UserFile/i3rar/&docPath=../UserFile/i3html/";
            // A visitor who is not signed in is redirected instead of creating folders.
            Assert.Equal("/SysAdmin/Login.aspx", new Browser(site).Get(create).Location);
            b.Get(create);
            // The docPath "../UserFile/i3html/" lands under the site's UserFile folder.
            Assert.True(Directory.Exists(Path.Combine(SiteFixture.SiteDir, "UserFile", "i3html")));
            Assert.NotEqual("1", b.Get("/SysAdmin/aModifyPwd.aspx?type=modify&oldPwd=wrong").Body);
            // The check answers "1" only for the current password.
            Assert.Equal("1", b.Get("/SysAdmin/aModifyPwd.aspx?type=modify&oldPwd=first").Body);
            page = b.Get("/SysAdmin/aModifyPwd.aspx").Body;
            Assert.Contains("密码更新成功", b.Post("/SysAdmin/aModifyPwd.aspx", page, form(page, "oldPwd", "first", "newPwd", "second", "reNewPwd", "second", "cSubmit", "修改")).Body);
            // After the change the old password answers "no" and only the new one logs in.
            Assert.Equal("no", b.Get("/SysAdmin/Login.aspx?login=1&n=i3_op&p=first&b=2").Body);
            Assert.Equal("ok", b.Get("/SysAdmin/Login.aspx?login=1&n=i3_op&p=second&b=2").Body);
        }

        [Fact]
        public void CompanyIsRegisteredListedEditedAndDeleted()
        {
            Browser b = operatorBrowser("i3_op_company");
            string page = b.Get("/SysAdmin/aRegis_company.aspx").Body;
            // With a blank name and phone the company is not registered.
            Response empty = b.Post("/SysAdmin/aRegis_company.aspx", page, form(page, "cName", "", "cPhone", "", "cRigeTeach", "1", "cRigeStudent", "1", "cSubmit", "注册"));
            Assert.DoesNotContain("注册成功", empty.Body);
            // A blank teacher limit neither fails the request nor stops registration, and the next
            // line finds the name with its & escaped in the list.
            Assert.Equal(HttpStatusCode.OK, b.Post("/SysAdmin/aRegis_company.aspx", page, form(page, "cName", "i3 A&B", "cRigeTeach", "", "cSubmit", "注册")).StatusCode);
            Assert.Contains("<dd style='width:17.9%;'>i3 A&amp;B</dd>", b.Get("/SysAdmin/aCompany_management.aspx").Body);

            Response added = b.Post("/SysAdmin/aRegis_company.aspx", page, form(page, "cName", "i3公司", "cPhone", "555", "cLinkMan", "张三",
                "cEmail", "c@i3.cn", "cAddress", "路2", "cRigeTeach", "7", "cRigeStudent", "70", "cSubmit", "注册"));
            // The new company's id is read from the success script, which sends the operator on to
            // the menu setup.
            string cId = Regex.Match(added.Body, @"alert\('注册成功'\); window.location='aMenusSet.aspx\?cid=(\d+)'").Groups[1].Value;
            Assert.NotEqual("", cId);
            string list = b.Get("/SysAdmin/aCompany_management.aspx").Body;
            // The list row shows name, contact, email and the registration day as yyyy-MM-dd.
            Assert.Contains("i3公司</dd><dd style='width:12%;'>张三</dd><dd style='width:15%;'>c@i3.cn</dd><dd style='width:15%;'>" + DateTime.Now.ToString("yyyy-MM-dd"), list);

            string edit = b.Get("/SysAdmin/aRegis_company.aspx?cId=" + cId).Body;
            // The edit page refills the limits and turns the button into 修改.
            Assert.Equal("7", value(edit, "cRigeTeach"));
            Assert.Equal("70", value(edit, "cRigeStudent"));
            Assert.Equal("修改", value(edit, "cSubmit"));
            Response changed = b.Post("/SysAdmin/aRegis_company.aspx?cId=" + cId, edit, form(edit, "cName", "i3公司改", "cRigeTeach", "8", "cSubmit", "修改"));
            Assert.Equal("修改成功", value(changed.Body, "bgMsgs"));
            Assert.Equal("8", value(b.Get("/SysAdmin/aRegis_company.aspx?cId=" + cId).Body, "cRigeTeach"));
            Assert.Contains("i3公司改", b.Get("/SysAdmin/aCompany_management.aspx").Body);

            // A GET of the list with cId deletes that company.
            Assert.Equal("删除成功", value(b.Get("/SysAdmin/aCompany_management.aspx?cId=" + cId).Body, "bgMsgs"));
            Assert.DoesNotContain("i3公司", b.Get("/SysAdmin/aCompany_management.aspx").Body);
        }

        [Fact]
        public void CompanyAdministratorIsAddedWithFtpAndFolderEditedAndDeleted()
        {
            Browser b = operatorBrowser("i3_op_admins");
            int cId = DbHelper.Insert("insert into z_compayinfo (cName) values ('i3 admins')");
            // A role-2 user holds the name, so registering it as administrator must fail.
            site.AddUser("i3_taken", 2, cId);
            Assert.Contains("该企业暂没设定管理员", b.Get("/SysAdmin/aManagers.aspx?cId=" + cId).Body);
            Assert.Equal("1", b.Get("/SysAdmin/aRegis_companyAdmin.aspx?type=regisAdmin&uName=i3_admin").Body);
            Assert.NotEqual("1", b.Get("/SysAdmin/aRegis_companyAdmin.aspx?type=regisAdmin&uName=i3_taken").Body);

            string path = "/SysAdmin/aRegis_companyAdmin.aspx?cid=" + cId;
            string page = b.Get(path).Body;
            Response taken = b.Post(path, page, form(page, "uName", "i3_taken", "uPwd", "p", "uPwdOk", "p", "uSubmit", "注册"));
            // A taken name gives no message and, as the next line checks, no second row.
            Assert.Equal("", value(taken.Body, "bgMsgs"));
            Assert.Equal(1, DbHelper.ScalarInt("select count(*) from z_userinfo where uName='i3_taken'"));
            Response added = b.Post(path, page, form(page, "uName", "i3_admin", "uPwd", "pw1", "uPwdOk", "pw1", "uRealName", "管理甲",
                "uSex", "RadioButton2", "uAge", "1980-01-01", "uPhone", "777", "uSubmit", "注册"));
            Assert.Equal("增加成功", value(added.Body, "bgMsgs"));
            // getUserId answers "0" when the name and password match nobody.
            int uId = util.toInt(z_userinfo.getUserId("i3_admin", "pw1"));
            // Adding the administrator also adds an ftp row named after him and a CourseRar folder
            // named by his uId.
            Assert.Equal("i3_admin", DbHelper.Scalar("select fName from z_ftp where uId=@0", uId));
            string folder = Path.Combine(SiteFixture.SiteDir, "UserFile", "CourseRar", uId.ToString());
            Assert.True(Directory.Exists(folder));
            // The folder is removed so the site directory is left as before.
            Directory.Delete(folder);

            string list = b.Get("/SysAdmin/aManagers.aspx?cId=" + cId).Body;
            // The list shows the plain password, and RadioButton2 shows as 女.
            Assert.Contains("i3_admin</dd><dd style='width:10%;'>pw1</dd><dd style='width:17%;'>管理甲</dd><dd style='width:8%;'>女</dd>", list);
            string edit = b.Get("/SysAdmin/aRegis_companyAdmin.aspx?uId=" + uId + "&cId=" + cId).Body;
            Assert.Equal("管理甲", value(edit, "uRealName"));
            Response renamed = b.Post("/SysAdmin/aRegis_companyAdmin.aspx?uId=" + uId + "&cId=" + cId, edit, form(edit, "uName", "i3_taken", "uPwd", "pw2", "uPwdOk", "pw2", "uSex", "RadioButton2", "uSubmit", "修改"));
            Assert.Equal(HttpStatusCode.OK, renamed.StatusCode);
            Assert.Equal("", value(renamed.Body, "bgMsgs"));
            Response changed = b.Post("/SysAdmin/aRegis_companyAdmin.aspx?uId=" + uId + "&cId=" + cId, edit, form(edit, "uPwd", "pw2", "uPwdOk", "pw2",
                "uRealName", "管理乙", "uSex", "RadioButton1", "uSubmit", "修改"));
            Assert.Equal("修改成功", value(changed.Body, "bgMsgs"));
            Assert.Contains("i3_admin</dd><dd style='width:10%;'>pw2</dd><dd style='width:17%;'>管理乙</dd><dd style='width:8%;'>男</dd>", b.Get("/SysAdmin/aManagers.aspx?cId=" + cId).Body);
            // A blank password keeps pw2, as the list checked next shows, while the & in the real
            // name is escaped on output.
            Assert.Equal("修改成功", value(b.Post("/SysAdmin/aRegis_companyAdmin.aspx?uId=" + uId + "&cId=" + cId, edit, form(edit, "uPwd", "", "uPwdOk", "",
                "uRealName", "管理&丙", "uSex", "RadioButton1", "uSubmit", "修改")).Body, "bgMsgs"));
            Assert.Contains("i3_admin</dd><dd style='width:10%;'>pw2</dd><dd style='width:17%;'>管理&amp;丙</dd>", b.Get("/SysAdmin/aManagers.aspx?cId=" + cId).Body);

            Assert.Equal("删除成功", value(b.Get("/SysAdmin/aManagers.aspx?uId=" + uId + "&cId=" + cId).Body, "bgMsgs"));
            Assert.DoesNotContain("i3_admin", b.Get("/SysAdmin/aManagers.aspx?cId=" + cId).Body);
            // Deleting the administrator also removes his ftp rows.
            Assert.Equal(0, DbHelper.ScalarInt("select count(*) from z_ftp where uId=@0", uId));
        }

        [Fact]
        public void AdministratorSeesTheMenusThatBothHisCompanyAndHisRoleHold()
        {
            Browser b = operatorBrowser("i3_op_menus");
            int cId = DbHelper.Insert("insert into z_compayinfo (cName) values ('i3 menus')");
            int uId = site.AddUser("i3_menu_admin", 3, cId);
            string company = "/SysAdmin/aMenusSet.aspx?cid=" + cId;
            // Menu checkboxes carry "group|menu" values.
            Assert.Contains("value='6|601'", b.Get(company).Body);
            Assert.Equal("", b.Get(company + "&updateType=select").Body);
            // The middle field answers 0 on the company's first save and 1 on the next.
            Assert.Equal("True|0|" + cId, b.Post(company, "", form("", "checkVal", "1|101,1|102,2|201,6|601")).Body);
            Assert.Equal("True|1|" + cId, b.Post(company, "", form("", "checkVal", "1|101,2|201,6|601,6|602")).Body);
            // Saved values come back each followed by a comma; without a cid the answer is empty.
            Assert.Equal("1|101,2|201,6|601,6|602,", b.Get(company + "&updateType=select").Body);
            Assert.Equal("", b.Get("/SysAdmin/aMenusSet.aspx?updateType=select").Body);

            Assert.Contains("aRoleSet.aspx?rid=3", b.Get("/SysAdmin/aRol_management.aspx").Body);
            string role = "/SysAdmin/aRoleSet.aspx?rid=3";
            Assert.Contains("管理员权限设定", b.Get(role).Body);
            // The trailing comma is trimmed so the role's menus can be posted back as they were.
            string before = b.Get(role + "&updateType=select").Body.TrimEnd(',');
            try
            {
                // Role 3 is the administrator role shared by every company, so its menus are
                // restored in the finally block.
                Assert.Equal("True", b.Post(role, "", form("", "checkVal", "1|101,1|102,2|201,3|301")).Body);
                Assert.Equal("1|101,1|102,2|201,3|301,", b.Get(role + "&updateType=select").Body);
                Assert.Equal("", b.Get("/SysAdmin/aRoleSet.aspx?updateType=select").Body);
                string menu = site.SignIn(uId).Get("/Client/menuLeft.aspx").Body;
                var urls = Regex.Matches(menu, "href='([^']*)'").Cast<Match>().Select(m => m.Groups[1].Value);
                // The company holds 1|101, 2|201, 6|601 and 6|602 and the role holds 1|101, 1|102,
                // 2|201 and 3|301; only 1|101 and 2|201 are in both, giving exactly these two
                // links.
                Assert.Equal(new[] { "../Initial/myHome.aspx", "../Course/cList.aspx" }, urls);
            }
            finally
            {
                b.Post(role, "", form("", "checkVal", before));
            }
        }

        [Fact]
        public void CompanyListPagesNewestFirstWithinTheGivenCondition()
        {
            foreach (string name in new[] { "i3page_a", "i3page_b", "i3page_c" })
                z_compayinfo.addCompany(name, "", "", "", "", 1, 1, Guid.NewGuid().ToString(), DateTime.Now.ToString());
            int rows;
            // Page index 0 of size 2 with the condition appended; rows receives all three matches
            // and the page holds the two newest, c before b.
            var first = z_compayinfo.getCompanyList(0, 2, out rows, " and cName like 'i3page_%'").Tables[0];
            Assert.Equal(3, rows);
            Assert.Equal(new[] { "i3page_c", "i3page_b" }, first.Rows.Cast<System.Data.DataRow>().Select(r => (string)r["cName"]));
            var second = z_compayinfo.getCompanyList(1, 2, out rows, " and cName like 'i3page_%'").Tables[0];
            Assert.Equal("i3page_a", second.Rows[0]["cName"]);
            // The second page holds the oldest company, stored with today's date.
            Assert.Equal(DateTime.Today, DateTime.Parse(second.Rows[0]["cDate"].ToString()).Date);
        }
    }
}
