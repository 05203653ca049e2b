/*
 * Integration tests that drive the web site as a signed-in browser: they fetch an .aspx page, post
 * form fields back with that page, and check both the returned HTML and the database rows read
 * through DbHelper. All tests in the "site" collection share one SiteFixture, and with it one site
 * and one database. Each test therefore creates its own company, prefixes its account names, and
 * looks rows up by those names or ids. Most tests also sign in a user of a lower role or of
 * another company and assert that the same request changes or shows nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using studyBLL;
using studyBLL.command;
using studyDAT;
using Xunit;
using static Tests.Shared;

namespace Tests
{
    [Collection("site")]
    public class Issue4Tests
    {
        /// <summary>
        /// Shared site and database; anything a test inserts stays visible to later tests, so names
        /// must not collide.
        /// </summary>
        private readonly SiteFixture site;

        public Issue4Tests(SiteFixture site)
        {
            this.site = site;
        }

        /// <summary>a company with the given limits, one department, and its administrator signed in.</summary>
        private Browser admin(string name, int teachers, int students, out int companyId, out int sectionId)
        {
            // The two limits go into cRigeTeach and cRigeStudent; the tests below read them as the
            // teacher and student caps.
            companyId = DbHelper.Insert("insert into z_compayinfo (cName, cRigeTeach, cRigeStudent) values (@0, @1, @2)", name, teachers, students);
            sectionId = DbHelper.Insert("insert into z_section (cId, sName) values (@0, @1)", companyId, name + "部");
            // Role 3 is the company administrator who may manage departments, teachers and
            // students.
            return site.SignIn(site.AddUser(name + "_admin", 3, companyId));
        }

        private static int userId(string name)
        {
            // Callers treat 0 as "no such account", for example after a refused registration or a
            // delete.
            return DbHelper.ScalarInt("select uId from z_userinfo where uName=@0", name);
        }

        [Fact]
        public void DepartmentsAreAddedRenamedFoundAndDeleted()
        {
            // A bare company with no limits is enough here, because no users are registered
            // through the site.
            int companyId = DbHelper.Insert("insert into z_compayinfo (cName) values ('dept')");
            Browser b = site.SignIn(site.AddUser("dept_admin", 3, companyId));
            string add = b.Get("/Department/addSection.aspx").Body;
            Assert.Contains("value=\"增加成功\"", b.Post("/Department/addSection.aspx", add, F("bgCName", "市场部", "bgSubmit", "增加")).Body);
            // A name of only spaces is rejected, so the count below stays at 1.
            b.Post("/Department/addSection.aspx", add, F("bgCName", "  ", "bgSubmit", "增加"));
            Assert.Equal(1, DbHelper.ScalarInt("select count(*) from z_section where cId=@0", companyId));

            int sId = DbHelper.ScalarInt("select sId from z_section where cId=@0", companyId);
            string edit = b.Get("/Department/addSection.aspx?sId=" + sId).Body;
            Assert.Contains("value=\"市场部\"", edit);
            Assert.Contains("value=\"修改成功\"", b.Post("/Department/addSection.aspx?sId=" + sId, edit, F("bgCName", "营销&策划部", "bgSubmit", "修改")).Body);

            string list = b.Get("/Department/manSection.aspx").Body;
            Assert.Contains(">营销&amp;策划部<", list);
            // A role 1 user of the same company posting the same search gets none of the
            // department names.
            Assert.DoesNotContain("策划部", site.SignIn(site.AddUser("dept_s", 1, companyId)).Post("/Department/manSection.aspx", list, F("bgScan", "营销", "Button1", "查询")).Body);
            // The delete link carries the section id; the GET below with sId uses the same id to
            // delete.
            Assert.Contains("deleSection_ById(" + sId + ")", list);
            Assert.Contains("营销&amp;策划部", b.Post("/Department/manSection.aspx", list, F("bgScan", "营销", "Button1", "查询")).Body);
            Assert.Contains("没有找到可用的数据", b.Post("/Department/manSection.aspx", list, F("bgScan", "财务", "Button1", "查询")).Body);

            // Deleting is done by GET with sId; the page then shows the success value and an empty
            // list.
            string deleted = b.Get("/Department/manSection.aspx?sId=" + sId).Body;
            Assert.Contains("value=\"删除成功\"", deleted);
            Assert.Contains("没有找到可用的数据", deleted);
        }

        [Fact]
        public void TeachersAreRegisteredUpToTheLimitListedFoundEditedAndDeleted()
        {
            int companyId, sectionId;
            // Teacher cap 1, student cap 0.
            Browser b = admin("teach", 1, 0, out companyId, out sectionId);
            // Builds the teacher form; only the role, account and real name vary, and the section
            // is the one made by admin.
            Func<string, string, string, Dictionary<string, string>> form = (role, name, real) => F("bgRole", role, "uName", name, "uPwd", "pw1", "uPwdOk", "pw1",
                "DropDownList1", sectionId.ToString(), "uRealName", real, "sex", "woman", "uAge", "1985-05-06", "uPhone", "13800000000", "uSubmit", "注册");
            string page = b.Get("/User/uRegister_Teacher.aspx").Body;
            // Role 4 is registered first; the role 2 registration after it still succeeds under a
            // cap of 1, so role 4 does not use up the teacher cap.
            Assert.Contains("value=\"注册成功\"", b.Post("/User/uRegister_Teacher.aspx", page, form("4", "teach_l1", "周领导")).Body);
            Assert.Contains("value=\"注册成功\"", b.Post("/User/uRegister_Teacher.aspx", page, form("2", "teach_t1", "钱老师")).Body);
            // The second role 2 user hits the cap, gets the alert, and no account is created.
            Assert.Contains("alert('注册老师的人数已达到上限，请联系运营商。')", b.Post("/User/uRegister_Teacher.aspx", page, form("2", "teach_t2", "孙老师")).Body);
            Assert.Equal(0, userId("teach_t2"));

            int tId = userId("teach_t1");
            site.AddUser("teach_A&B", 4, companyId);
            // Registering a role 2 user also creates a z_ftp row named after the account and a
            // CourseRar folder named by the user id.
            Assert.Equal("teach_t1", DbHelper.Scalar("select fName from z_ftp where uId=@0", tId));
            Assert.True(Directory.Exists(Path.Combine(SiteFixture.SiteDir, "UserFile", "CourseRar", tId.ToString())));
            // The role 4 user gets no z_ftp row.
            Assert.Equal(0, DbHelper.ScalarInt("select count(*) from z_ftp where uId=@0", userId("teach_l1")));

            string list = b.Get("/User/uUserManagement.aspx").Body;
            Assert.Contains("钱老师", list);
            Assert.Contains("周领导", list);
            // The added user's real name is its account plus "的名字", which is how AddUser names
            // users throughout; the ampersand must come back HTML-encoded.
            Assert.Contains(">teach_A&amp;B的名字<", list);
            Browser s = site.SignIn(site.AddUser("teach_s", 1, companyId));
            // findMode 0 with empty text, posted by a role 1 user, must not reveal the teacher.
            Assert.DoesNotContain("钱老师", s.Post("/User/uUserManagement.aspx", list, F("findMode", "0", "findMeg", "", "but_submit", "查询")).Body);
            // findMode 2 matches on real name; the one-character search finds only the role 2
            // teacher.
            string found = b.Post("/User/uUserManagement.aspx", list, F("findMode", "2", "findMeg", "钱", "but_submit", "查询")).Body;
            Assert.Contains("钱老师", found);
            Assert.DoesNotContain("周领导", found);

            string edit = b.Get("/User/uRegister_Teacher.aspx?uid=" + tId).Body;
            Assert.Contains("value=\"teach_t1\"", edit);
            // For an edit, uName is dropped and the button text carries a leading space, as the
            // edit page expects.
            Dictionary<string, string> changed = form("2", "", "钱主任");
            changed.Remove("uName");
            changed["uSubmit"] = " 修改";
            Assert.Contains("value=\"更新成功!\"", b.Post("/User/uRegister_Teacher.aspx?uid=" + tId, edit, changed).Body);
            changed["uRealName"] = "孙某";
            // A role 1 user posting the same edit must leave the real name unchanged, as checked
            // below.
            s.Post("/User/uRegister_Teacher.aspx?uid=" + tId, edit, changed);
            // An administrator of a second company must not see the teacher's data when opening
            // the edit page.
            Browser other = admin("teach2", 1, 0, out _, out _);
            Assert.DoesNotContain("value=\"teach_t1\"", other.Get("/User/uRegister_Teacher.aspx?uid=" + tId).Body);
            Assert.Equal("钱主任", DbHelper.Scalar("select uRealName from z_userinfo where uName='teach_t1'"));

            // That foreign administrator's delete must neither succeed nor remove the teacher's
            // z_ftp row.
            Assert.DoesNotContain("删除成功", other.Get("/User/uUserManagement.aspx?type=del&uId=" + tId).Body);
            Assert.Equal("teach_t1", DbHelper.Scalar("select fName from z_ftp where uId=@0", tId));
            // The own administrator's delete removes the user row and the z_ftp row.
            string deleted = b.Get("/User/uUserManagement.aspx?type=del&uId=" + tId).Body;
            Assert.Contains("value=\"删除成功\"", deleted);
            Assert.DoesNotContain("钱主任", deleted);
            Assert.Equal(0, userId("teach_t1"));
            Assert.Equal(0, DbHelper.ScalarInt("select count(*) from z_ftp where uId=@0", tId));
        }

        [Fact]
        public void StudentsAreRegisteredListedFoundEditedDeletedAndImported()
        {
            int companyId, sectionId;
            // Student cap 4, so the registrations in this test stay under it.
            Browser b = admin("stud", 0, 4, out companyId, out sectionId);
            // A second section lets the test check search by section and moving a student between
            // sections.
            int otherSection = DbHelper.Insert("insert into z_section (cId, sName) values (@0, '二班')", companyId);
            Func<string, string, int, Dictionary<string, string>> form = (name, real, sId) => F("uName", name, "stuPwd", "pw", "stuPwdOk", "pw",
                "DropDownList1", sId.ToString(), "stuRealName", real, "sex", "man", "stuAge", "2000-01-02", "stuPhone", "1", "sumit", "确定");
            string page = b.Get("/SysAdmin/aStudentRegister.aspx").Body;
            // Student registration uses its own page and field names, and its success text differs
            // from the teacher page.
            Assert.Contains("value=\"注册成功！\"", b.Post("/SysAdmin/aStudentRegister.aspx", page, form("stud_s1", "吴同学", sectionId)).Body);
            Assert.Contains("value=\"注册成功！\"", b.Post("/SysAdmin/aStudentRegister.aspx", page, form("stud_s2", "郑同学", otherSection)).Body);

            string list = b.Get("/TeachingManagement/uUserManagement_student.aspx").Body;
            Assert.Contains("吴同学", list);
            Assert.Contains("郑同学", list);
            Func<string, string, string, string> search = (mode, text, sec) => b.Post("/TeachingManagement/uUserManagement_student.aspx", list,
                F("findMode", mode, "findMeg", text, "bgSection", sec, "but_submit", "查询")).Body;
            // findMode 1 searches by account, mode 2 by real name, and mode 3 by the section in
            // bgSection with empty text.
            Assert.DoesNotContain("郑同学", search("1", "stud_s1", "0"));
            Assert.DoesNotContain("吴同学", search("2", "郑", "0"));
            string bySection = search("3", "", otherSection.ToString());
            Assert.Contains("郑同学", bySection);
            Assert.DoesNotContain("吴同学", bySection);

            int s1 = userId("stud_s1"), s2 = userId("stud_s2");
            // sec2 belongs to the other company and is used for that administrator's edit attempt.
            Browser other = admin("stud2", 0, 4, out _, out int sec2);
            string foreign = other.Get("/SysAdmin/aStudentRegister.aspx?uid=" + s2).Body;
            Assert.DoesNotContain("stud_s2", foreign);
            // The foreign edit and delete must leave the second student unchanged, which is
            // checked at the end of the test.
            other.Post("/SysAdmin/aStudentRegister.aspx?uid=" + s2, foreign, form("", "改名", sec2));
            Assert.DoesNotContain("删除成功", other.Get("/TeachingManagement/uUserManagement_student.aspx?type=del&uId=" + s2).Body);
            string edit = b.Get("/SysAdmin/aStudentRegister.aspx?uid=" + s1).Body;
            Dictionary<string, string> changed = form("", "吴同学改", otherSection);
            changed.Remove("uName");
            Assert.Contains("value=\"更改成功！\"", b.Post("/SysAdmin/aStudentRegister.aspx?uid=" + s1, edit, changed).Body);
            // The user row stores the section name, so moving the student to the second section
            // changes sName to that section's name.
            Assert.Equal("二班", DbHelper.Scalar("select sName from z_userinfo where uName='stud_s1'"));
            string deleted = b.Get("/TeachingManagement/uUserManagement_student.aspx?type=del&uId=" + s1).Body;
            Assert.Contains("value=\"删除成功\"", deleted);
            Assert.DoesNotContain("吴同学改", deleted);
            Assert.Equal(0, userId("stud_s1"));

            string import = b.Get("/User/uRegister_student.aspx").Body;
            var txt = new Dictionary<string, Tuple<string, byte[]>> { { "stuFile", Tuple.Create("list.txt", Encoding.UTF8.GetBytes("a,b,c,d,e,f")) } };
            // A .txt upload is refused with the format message before any preview is built.
            Assert.Contains("数据格式不正确!", b.Post("/User/uRegister_student.aspx", import, F(), txt).Body);
            // Each line holds account, password, real name, sex, birth date and phone. The second
            // line reuses an existing account to test the duplicate report, and the third has an
            // ampersand.
            byte[] csv = Encoding.UTF8.GetBytes("stud_i1,p1,冯同学,男,1999-01-01,111\nstud_s2,p2,重名,女,1999-02-02,222\nstud_i3,p3,陈&同学,女,1999-03-03,333\n");
            string preview = b.Post("/User/uRegister_student.aspx", import, F(), new Dictionary<string, Tuple<string, byte[]>> { { "stuFile", Tuple.Create("list.csv", csv) } }).Body;
            Assert.Contains("<dd style='width: 110px;'>冯同学</dd>", preview);
            Assert.Contains("<dd style='width: 110px;'>陈&amp;同学</dd>", preview);
            // Uploading a CSV only shows the preview; nothing is inserted until typeOptions=insert
            // is requested.
            Assert.Contains("showDiv('inport')", preview);
            string otherImport = other.Get("/User/uRegister_student.aspx").Body;
            byte[] otherCsv = Encoding.UTF8.GetBytes("stud_o1,p1,欧同学,男,1999-01-01,111\n");
            // The other administrator uploads a separate preview. The results below show that each
            // browser's insert uses only its own upload.
            other.Post("/User/uRegister_student.aspx", otherImport, F(), new Dictionary<string, Tuple<string, byte[]>> { { "stuFile", Tuple.Create("o.csv", otherCsv) } });
            // The insert inserts the new lines and reports the account that already exists instead
            // of replacing it.
            Assert.Equal("True|有重名的注册用户:stud_s2", b.Get("/User/uRegister_student.aspx?typeOptions=insert").Body);
            Assert.Equal("冯同学", DbHelper.Scalar("select uRealName from z_userinfo where uName='stud_i1' and cId=@0 and rId=1", companyId));
            // Imported users can sign in with the password from their CSV line.
            Assert.Equal(1, z_Login.isLogin("stud_i3", "p3"));
            // The other administrator's insert reports no duplicates, so it never saw the first
            // upload.
            Assert.Equal("True|", other.Get("/User/uRegister_student.aspx?typeOptions=insert").Body);
            // The existing account keeps its original real name, not the one from the CSV.
            Assert.Equal("郑同学", DbHelper.Scalar("select uRealName from z_userinfo where uName='stud_s2'"));
        }

        [Fact]
        public void StudentRegistrationStopsAtTheCompanyLimit()
        {
            int companyId, sectionId;
            // Student cap 1, and one student is seeded directly, so the company is already full.
            Browser b = admin("slimit", 5, 1, out companyId, out sectionId);
            site.AddUser("slimit_s1", 1, companyId);
            string page = b.Get("/SysAdmin/aStudentRegister.aspx").Body;
            string refused = b.Post("/SysAdmin/aStudentRegister.aspx", page, F("uName", "slimit_s2", "stuPwd", "pw", "stuPwdOk", "pw", "DropDownList1", sectionId.ToString(),
                "stuRealName", "x", "sex", "man", "stuAge", "2000-01-02", "stuPhone", "1", "sumit", "确定")).Body;
            Assert.Contains("alert('注册学生的人数已达到上限，请联系运营商。')", refused);
            Assert.Equal(0, userId("slimit_s2"));
            // The count check still returns 1 for this company after the refused registration.
            Assert.Equal(1, z_userinfo.checkRegisterCount(companyId, 2));
        }

        [Fact]
        public void StudentsAreGivenATeacherAndTakenFromHim()
        {
            int companyId, sectionId;
            // Caps of 5 are enough for the two teachers and three students added directly below.
            Browser b = admin("link", 5, 5, out companyId, out sectionId);
            int t1 = site.AddUser("link_t1", 2, companyId), t2 = site.AddUser("link_t2", 2, companyId);
            int s1 = site.AddUser("link_s1", 1, companyId), s2 = site.AddUser("link_s2", 1, companyId), s3 = site.AddUser("link_A&B", 1, companyId);
            // A mood with an ampersand checks encoding on the teacher's Assist page.
            DbHelper.Execute("update z_userinfo set uMood='A&B' where uId=@0", s1);

            string choose = b.Get("/keep/showAllTeacher.aspx?uid=" + s1 + "&uRName=link_s1&utId=").Body;
            // Each choice's value joins student id, student account, teacher id and teacher real
            // name with "|".
            Assert.Contains("value=\"" + s1 + "|link_s1|" + t1 + "|link_t1的名字\"", choose);
            // The student is given t2 and then t1, and a single row remains, so a new teacher
            // replaces the old one rather than being added.
            Assert.Equal("True", b.Get("/keep/showAllTeacher.aspx?type=add&stuUid=" + s1 + "&stuName=link_s1&tUid=" + t2 + "&tName=t2").Body);
            Assert.Equal("True", b.Get("/keep/showAllTeacher.aspx?type=add&stuUid=" + s1 + "&stuName=link_s1&tUid=" + t1 + "&tName=t1").Body);
            Assert.Equal("True", b.Get("/keep/showAllTeacher.aspx?type=add&stuUid=" + s2 + "&stuName=link_s2&tUid=" + t1 + "&tName=t1").Body);
            Assert.Equal(1, DbHelper.ScalarInt("select count(*) from z_student_teacher where uId=@0", s1));
            string students = b.Get("/TeachingManagement/uUserManagement_student.aspx").Body;
            // A student with a teacher gets the teacher id as a third updateKeep argument; s3 has
            // none, and its name is HTML-encoded.
            Assert.Contains("updateKeep(" + s1 + ",'link_s1的名字'," + t1 + ")", students);
            Assert.Contains("onclick=\"updateKeep(" + s3 + ",'link_A&amp;B的名字')\">", students);

            // The teacher's student list uses "student|teacher" as each checkbox value.
            Assert.Contains("value=" + s2 + "|" + t1 + " />link_s2", b.Get("/keep/showAllStudent.aspx?tid=" + t1).Body);
            string mine = site.SignIn(t1).Get("/Assist/Default.aspx").Body;
            Assert.Contains("link_s1的名字", mine);
            Assert.Contains("title='A&amp;B'>A&amp;B</p>", mine);
            Assert.Contains("link_t1的名字", site.SignIn(s1).Get("/Assist/Default.aspx").Body);
            // t2 lost its only student to t1, so it shows the no-students text.
            Assert.Contains("暂无我的学生", site.SignIn(t2).Get("/Assist/Default.aspx").Body);

            // Removal takes a comma-separated list of those "student|teacher" pairs and clears
            // both links at once.
            Assert.Equal("True", b.Get("/keep/showAllStudent.aspx?type=delete&checkVal=" + s1 + "|" + t1 + "," + s2 + "|" + t1).Body);
            Assert.DoesNotContain("type='checkbox'", b.Get("/keep/showAllStudent.aspx?tid=" + t1).Body);
            Assert.Contains("暂无我的老师", site.SignIn(s1).Get("/Assist/Default.aspx").Body);
        }

        /// <summary>a 40 × 30 24-bit BMP</summary>
        private static byte[] bmp()
        {
            int w = 40, h = 30, size = 54 + w * h * 3;
            byte[] b = new byte[size];
            b[0] = (byte)'B'; b[1] = (byte)'M';
            BitConverter.GetBytes(size).CopyTo(b, 2);
            BitConverter.GetBytes(54).CopyTo(b, 10);
            BitConverter.GetBytes(40).CopyTo(b, 14);
            BitConverter.GetBytes(w).CopyTo(b, 18);
            BitConverter.GetBytes(h).CopyTo(b, 22);
            BitConverter.GetBytes((short)1).CopyTo(b, 26);
            BitConverter.GetBytes((short)24).CopyTo(b, 28);
            for (int i = 54; i < size; i++) b[i] = 200;
            return b;
        }

        [Fact]
        public void UsersKeepTheirOwnProfile()
        {
            int companyId = DbHelper.Insert("insert into z_compayinfo (cName) values ('profile')");
            int uId = site.AddUser("profile_t", 2, companyId);
            // The ftp row must exist because the password change below is checked against
            // z_ftp.fPwd.
            ServU.addFtp("profile_t", "123456", 0, uId.ToString(), 1, "2020-1-1", uId.ToString(), -1, 1, 1, 1, 1, 1, uId);
            Browser b = site.SignIn(uId);

            string basic = b.Get("/Install/Default.aspx").Body;
            Assert.Contains("value=\"profile_t的名字\"", basic);
            // Saving the basic tab answers with the script that reopens that tab; the new name
            // shows on the next GET.
            Assert.Contains("showPass('jiben')", b.Post("/Install/Default.aspx", basic, F("bgName", "冯新名", "bgSex", "女", "bgAge", "1986-06-06", "bgSubJiben", "保存")).Body);
            Assert.Contains("value=\"冯新名\"", b.Get("/Install/Default.aspx").Body);

            string details = b.Get("/Install/Default.aspx?minId=1").Body;
            b.Post("/Install/Default.aspx?minId=1", details, F("bgEmail", "p@q.cn", "bgQQ", "10001", "bgPhone", "555", "bgXueli", "本科", "bgAddress", "杭州",
                "bgLocation", "上海", "bgHobby", "读书&写字", "bgIdol", "天道酬勤", "bgAssess", "认真", "bgMinuteSub", "保存"));
            Assert.Contains("value=\"10001\"", b.Get("/Install/Default.aspx?minId=1").Body);

            // The old-password check is read from the posted form and answers "0" or "1".
            Assert.Equal("0", b.Post("/Install/Default.aspx?type=update", "", F("bgOldPass", "wrong")).Body);
            Assert.Equal("1", b.Post("/Install/Default.aspx?type=update", "", F("bgOldPass", "123456")).Body);
            Assert.Equal("0", b.Get("/Install/Default.aspx?type=update&bgOldPass=123456").Body);   // not taken from the address
            string pass = b.Get("/Install/Default.aspx?minId=2").Body;
            // A wrong old password is refused on the password tab, and a matching one changes both
            // the login and the ftp password.
            Assert.Contains("旧密码错误", b.Post("/Install/Default.aspx?minId=2", pass, F("bgOldPass", "wrong", "bgNewPass", "n", "bgNewPassCheck", "n", "bgSubPass", "修改密码")).Body);
            Assert.Contains("showPass('passwordDiv')", b.Post("/Install/Default.aspx?minId=2", pass, F("bgOldPass", "123456", "bgNewPass", "654321", "bgNewPassCheck", "654321", "bgSubPass", "修改密码")).Body);
            Assert.Equal(1, z_Login.isLogin("profile_t", "654321"));
            // The ftp password is stored as MD5Encrypt of the new password with the site's keys.
            Assert.Equal(util.MD5Encrypt("654321", site.Keys), DbHelper.Scalar("select fPwd from z_ftp where uId=@0", uId));

            string mood = b.Get("/User/uMood.aspx").Body;
            Assert.Contains("showPass()", b.Post("/User/uMood.aspx", mood, F("bgMode", "今天很开心&快乐", "bgSubmit", "发布")).Body);

            string logo = b.Get("/Install/iLogo.aspx").Body;
            // Uploading a picture redirects to the crop step with Picurl set to the user id folder
            // and max.bmp.
            Response uploaded = b.Post("/Install/iLogo.aspx", logo, F("btnUpload", "上传"), new Dictionary<string, Tuple<string, byte[]>> { { "fuPhoto", Tuple.Create("me.bmp", bmp()) } });
            Assert.EndsWith("iLogo.aspx?Picurl=" + uId + "/max.bmp", uploaded.Location);
            // Another role 2 user of the same company opening that Picurl must not be shown the
            // picture.
            Assert.DoesNotContain("Images/" + uId + "/max.bmp", site.SignIn(site.AddUser("profile_w", 2, companyId)).Get("/Install/iLogo.aspx?Picurl=" + uId + "/max.bmp").Body);
            string cut = b.Get("/Install/iLogo.aspx?Picurl=" + uId + "/max.bmp").Body;
            Assert.Contains("Step2()", cut);
            // The crop box is 20 × 20 at (5, 5) inside the 40 × 30 picture. Saving writes max.jpg
            // and min.jpg prefixed by the user id.
            Assert.Contains("Step3()", b.Post("/Install/iLogo.aspx?Picurl=" + uId + "/max.bmp", cut, F("txt_width", "40", "txt_height", "30", "txt_left", "5", "txt_top", "5",
                "txt_DropWidth", "20", "txt_DropHeight", "20", "btn_Image", "剪切并保存")).Body);
            string dir = Path.Combine(SiteFixture.SiteDir, "UserFile", "Images", uId.ToString());
            Assert.True(File.Exists(Path.Combine(dir, uId + "max.jpg")));
            Assert.True(File.Exists(Path.Combine(dir, uId + "min.jpg")));
            Assert.Contains("src=\"../UserFile/Images/" + uId + "/" + uId + "max.jpg\"", b.Get("/Install/iLogo.aspx").Body);

            string main = b.Get("/User/uMain.aspx").Body;
            Assert.Contains(">冯新名</h3>", main);
            Assert.Contains("今天很开心&amp;快乐", main);
            Assert.Contains("读书&amp;写字", main);
            Assert.Contains("天道酬勤", main);
            Assert.Contains(uId + "/" + uId + "max.jpg", main);
            // Another user viewing this profile is offered the add-friend link for its id.
            Assert.Contains("addFellow(" + uId, site.SignIn(site.AddUser("profile_v", 1, companyId)).Get("/User/uMain.aspx?uId=" + uId).Body);
        }

        [Fact]
        public void ThePickerReturnsTheChosenUsersToItsOpener()
        {
            int companyId = DbHelper.Insert("insert into z_compayinfo (cName) values ('pick')");
            int a = site.AddUser("pick_a", 2, companyId), s = site.AddUser("pick_s", 1, companyId), o = site.AddUser("pick_o", 1, companyId);
            Browser b = site.SignIn(a);
            // t, n and i are passed through the page's address; n and i are repeated in the
            // returned script below as the opener's field names.
            const string path = "/Public/selectUser.aspx?t=a&n=bgReceive&i=bgReceiveId";
            string page = b.Get(path).Body;
            Assert.Contains("<option value=\"" + o + "\">pick_o的名字</option>", page);
            // Each ">>" moves the selected id into the chosen list. The search in between narrows
            // the list to pick_s, so pick_o is no longer offered.
            page = b.Post(path, page, F("lbx_List", a.ToString(), "Button1", ">>")).Body;
            page = b.Post(path, page, F("bgName", "pick_s", "Button3", "查找")).Body;
            Assert.DoesNotContain("pick_o的名字", page);
            page = b.Post(path, page, F("lbx_List", s.ToString(), "Button1", ">>")).Body;
            // Chosen ids are kept in the page as a comma-joined value, in the order they were
            // added.
            Assert.Contains("value=\"" + a + "," + s + "\"", page);
            string done = b.Post(path, page, F("Button4", "确定")).Body;
            Assert.Contains("parent.form1['bgReceive'].value='pick_a\\u7684\\u540d\\u5b57,pick_s\\u7684\\u540d\\u5b57';", done);
            Assert.Contains("parent.form1['bgReceiveId'].value='" + a + "," + s + "';new parent.dialog().reset();", done);
            // The t=u list does not offer the signed-in user a.
            Assert.DoesNotContain("<option value=\"" + a + "\">", b.Get("/Public/selectUser.aspx?t=u").Body);
        }

        [Fact]
        public void RegisteredUsersOfOtherRolesAndCompaniesStayOutOfTheLists()
        {
            int c1 = DbHelper.Insert("insert into z_compayinfo (cName) values ('lists1')"), c2 = DbHelper.Insert("insert into z_compayinfo (cName) values ('lists2')");
            site.AddUser("lists_t", 2, c1);
            site.AddUser("lists_l", 4, c1);
            site.AddUser("lists_s", 1, c1);
            site.AddUser("lists_other", 4, c2);
            int rows = 0;
            // With role 2 and the appended " or us.rid=4" text, the teacher and the role 4 user of
            // c1 come back. The student and the other company's user do not, and rows reports 2.
            Assert.Equal(2, z_userinfo.GetAllRegisterUser(10, ref rows, 0, c1, 2, " or us.rid=4").Rows.Count);
            Assert.Equal(2, rows);
            // This text also narrows the result by user name, leaving only lists_l.
            Assert.Equal(1, z_userinfo.GetAllRegisterUser(10, ref rows, 0, c1, 2, " or us.rid=4) and (us.uName like'%lists_l%'").Rows.Count);
            Assert.Equal("lists_s", z_userinfo.GetAllRegisterUser(10, ref rows, 0, c1, 1, "").Rows[0]["uName"]);
            Assert.Equal(1, rows);
            // getAllUser returns all three users of c1, whatever their role.
            Assert.Equal(3, z_userinfo.getAllUser(c1, "").Rows.Count);
            // Inserting an account name that already exists returns false.
            Assert.False(z_userinfo.Insert(1, "lists_s", "x", "x", "男", "2000-01-01", "", "", c1, 0, "", DateTime.Now.ToString()));
        }
    }
}
