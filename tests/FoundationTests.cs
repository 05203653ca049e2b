/*
 * Drives the running site through the shared fixture to check its entry flows. An unlicensed site
 * sends every visit to registration and refuses a made-up code. A student session shows the
 * frames, the user's name and only the menus that both the company and the role hold, until logout
 * ends it. The operator console opens only with the right password. LicenceRules calls the licence
 * check directly, without HTTP.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using studyBLL;
using studyBLL.command;
using studyDAT;
using Xunit;

namespace Tests
{
    /// <summary>
    /// xUnit runs the classes of one collection one after another and gives them the same
    /// SiteFixture, so these tests share one site and one database.
    /// </summary>
    [Collection("site")]
    public class FoundationTests
    {
        private readonly SiteFixture site;

        public FoundationTests(SiteFixture site)
        {
            this.site = site;
        }

        [Fact]
        public void UnlicensedSiteSendsToRegisterAndRefusesAWrongCode()
        {
            Browser b = new Browser(site);
            Assert.Equal("/Initial/Login.aspx", b.Get("/").Location);
            Assert.Equal("/Public/Register.aspx", b.Get("/Initial/Login.aspx").Location);
            Response register = b.Get("/Public/Register.aspx");
            Assert.Contains(make.getInfo(), register.Body);
            // The made-up code goes in as a multipart upload under the FileUpload1 control, the
            // way the register form's file box would send it.
            var code = new Dictionary<string, Tuple<string, byte[]>> { { "FileUpload1", Tuple.Create("code.bin", Encoding.UTF8.GetBytes("20991231-" + Convert.ToBase64String(new byte[256]))) } };
            Response refused = b.Post("/Public/Register.aspx", register.Body, new Dictionary<string, string> { { "Button1", "导入注册码" } }, code);
            Assert.Contains("alert('注册失败')", refused.Body);
            // After the refusal the login page still redirects to registration, so a refused code
            // has not licensed the site.
            Assert.Equal("/Public/Register.aspx", b.Get("/Initial/Login.aspx").Location);
        }

        [Fact]
        public void UserSessionShowsFramesNameAndMenusUntilLogout()
        {
            int companyId = DbHelper.Insert("insert into z_compayinfo (cName) values ('frames')");
            // Copies just three menus, each with its parent mmId, to the new company; the menu
            // asserts below depend on this set.
            DbHelper.Execute("insert into z_menusCompany select @0, mmId, mId from z_menus where mId in (102, 201, 601)", companyId);
            int uId = site.AddUser("session_student", (int)Role.Student, companyId);
            // isLogin must give 1 for the password the fixture assigns and 0 for any other.
            Assert.Equal(1, z_Login.isLogin("session_student", "123456"));
            Assert.Equal(0, z_Login.isLogin("session_student", "654321"));

            Browser b = site.SignIn(uId);
            Assert.Contains("../Client/menuLeft.aspx", b.Get("/Initial/myStudy.aspx").Body);
            Assert.Contains("session_student的名字", b.Get("/Client/top.aspx").Body);
            string menu = b.Get("/Client/menuLeft.aspx").Body;
            Assert.Contains("../Message/Default.aspx", menu);
            Assert.Contains("../Course/cList.aspx", menu);
            Assert.DoesNotContain("../Department/manSection.aspx", menu);   // the company has it, students don't
            Assert.DoesNotContain("../Friend/Default.aspx", menu);          // students have it, the company doesn't
            Assert.Contains("课程学习", menu);
            Assert.DoesNotContain("人员管理", menu);

            // The logout page points back to ../Default.aspx, and the next frame request is sent
            // to login, which shows the session is gone.
            Assert.Contains("../Default.aspx", b.Get("/Install/Logout.aspx").Body);
            Assert.Equal("/Initial/Login.aspx", b.Get("/Client/top.aspx").Location);
        }

        [Fact]
        public void OperatorSessionOpensTheConsoleOnlyWithTheRightPassword()
        {
            // The stored password is encrypted with site.Keys, so the plain "secret" only matches
            // if these are the keys the site itself uses.
            DbHelper.Execute("insert into z_sysadmin (sName, sPwd, sRealName) values ('op', @0, '运营商甲')", util.MD5Encrypt("secret", site.Keys));
            Browser b = new Browser(site);
            Assert.Equal("/SysAdmin/Login.aspx", b.Get("/SysAdmin/main.aspx").Location);
            // With login=1 the login page answers the bare text "ok" or "no"; the failed try must
            // leave the console still redirecting.
            Assert.Equal("no", b.Get("/SysAdmin/Login.aspx?login=1&n=op&p=wrong&b=2").Body);
            Assert.Equal("/SysAdmin/Login.aspx", b.Get("/SysAdmin/").Location);
            Assert.Equal("ok", b.Get("/SysAdmin/Login.aspx?login=1&n=op&p=secret&b=2").Body);
            Assert.Contains("../Admin/menuLeft.aspx", b.Get("/SysAdmin/main.aspx").Body);
            Assert.Contains("运营商甲", b.Get("/Admin/top.aspx").Body);
            Assert.Contains("aCompany_management.aspx", b.Get("/Admin/menuLeft.aspx").Body);
        }
    }

    public class LicenceRules
    {
        [Fact]
        public void CodesThatAreNoCodeAreIllegal()
        {
            // Both an empty code and one whose text after the dash is not base64 must give result
            // 3.
            Assert.Equal(3, z_authorize.checkRegister("", make.getInfo()));
            Assert.Equal(3, z_authorize.checkRegister("20991231-not base64!", make.getInfo()));
        }
    }
}
