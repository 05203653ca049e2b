/*
 * Integration tests drive the course pages through signed-in Browser sessions and then check both
 * the returned HTML and the database rows directly with DbHelper. Each test creates its own
 * company and users under a distinct name prefix, so rows left by other tests in the shared "site"
 * collection do not match its queries. Many steps first try an action as a student or as a user of
 * another company and check that nothing changed, then do it as the owner and expect the success
 * message. The second class calls z_course and util directly to pin down the listing,
 * recommendation, search and unzip rules.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using studyBLL;
using studyBLL.command;
using studyDAT;
using Xunit;
using static Tests.Shared;

namespace Tests
{
    /// <summary>Courses: courses, courseware, enrolment, assignments, comments.</summary>
    [Collection("site")]
    public class Issue6Tests
    {
        /// <summary>
        /// Supplied by xUnit from the "site" collection fixture; every test uses it to add users
        /// and sign them in.
        /// </summary>
        private readonly SiteFixture site;

        public Issue6Tests(SiteFixture site)
        {
            this.site = site;
        }

        private static Response post(Browser b, string path, Dictionary<string, string> fields)
        {
            // Each post first loads the same path and hands its body to Post along with the
            // fields, so one call makes two requests.
            return b.Post(path, b.Get(path).Body, fields);
        }

        private static int courseId(string name)
        {
            // Courses are looked up by name, so every course name must be unique site-wide; after
            // a delete the test expects 0 here.
            return DbHelper.ScalarInt("select cId from z_course where cName=@0", name);
        }

        private static int assigned(int cId, int uId)
        {
            // Counts assignment rows for one course and user; the tests expect 1 after creating or
            // assigning and 0 after removing.
            return DbHelper.ScalarInt("select count(*) from z_courseAssign where cId=@0 and uId=@1", cId, uId);
        }

        /// <summary>a course of the teacher, added through cAddCourse.</summary>
        private int addCourse(Browser b, string name, int teacher, string type)
        {
            // The description is the name plus a fixed suffix, which later steps look for on the
            // edit and apply pages; bgType is "1" or "2", and cList filters on that kind with
            // ctype=2.
            Response r = post(b, "/Course/cAddCourse.aspx", new Dictionary<string, string> {
                { "bgCName", name }, { "bgFriend", "老师" }, { "txt_userids", teacher.ToString() }, { "bgType", type },
                { "bgStart", "2024-03-01" }, { "bgEnd", "2024-07-01" }, { "bgComment", name + "的介绍" }, { "bgSubmit", "添加" } });
            // The success text is checked inside a value attribute, and the new id is then read
            // back by name.
            Assert.Contains("value=\"课程增加成功\"", r.Body);
            return courseId(name);
        }

        [Fact]
        public void CoursesAreAddedEditedManagedRecommendedAndDeleted()
        {
            int c = company("i6courses");
            // The second teacher's name ends in "&" so that the pages' HTML encoding can be
            // checked as "&amp;".
            int teacher = site.AddUser("i6c_teacher", 2, c), other = site.AddUser("i6c_teacher2&", 2, c);
            int admin = site.AddUser("i6c_admin", 3, c), student = site.AddUser("i6c_student", 1, c);
            Browser t = site.SignIn(teacher), a = site.SignIn(admin), s = site.SignIn(student);

            int db = addCourse(t, "i6数据库", teacher, "1");
            Assert.Equal(1, assigned(db, teacher));
            Assert.Contains("i6c_teacher2&amp;的名字", a.Get("/Course/cAddCourse.aspx").Body);
            int english = addCourse(a, "i6英语&", other, "2");
            // When an administrator creates a course for another teacher, both the administrator
            // and the chosen teacher get an assignment row.
            Assert.Equal(1, assigned(english, admin));
            Assert.Equal(1, assigned(english, other));

            // Passing cId switches the add page into edit mode, filled with the stored
            // description.
            Response edit = t.Get("/Course/cAddCourse.aspx?cId=" + db);
            Assert.Contains("修改课程", edit.Body);
            Assert.Contains("i6数据库的介绍", edit.Body);
            // The edit form sends no bgType and an empty description; the rename must keep the
            // same id.
            Response edited = t.Post("/Course/cAddCourse.aspx?cId=" + db, edit.Body, new Dictionary<string, string> {
                { "bgCName", "i6数据库原理" }, { "bgFriend", "老师" }, { "txt_userids", teacher.ToString() }, { "bgStart", "2024-03-01" }, { "bgEnd", "2024-07-01" }, { "bgComment", "" }, { "bgSubmit", "修改" } });
            Assert.Contains("value=\"课程修改成功\"", edited.Body);
            Assert.Equal(db, courseId("i6数据库原理"));

            // A teacher's manager page lists only that teacher's courses, while the
            // administrator's page lists the whole company with names encoded.
            string own = t.Get("/Course/cCourseManger.aspx").Body;
            Assert.Contains("i6数据库原理", own);
            Assert.DoesNotContain("i6英语", own);
            string all = a.Get("/Course/cCourseManger.aspx").Body;
            Assert.Contains("i6数据库原理", all);
            Assert.Contains("i6英语&amp;", all);
            // __EVENTTARGET names the control that raised the postback; one search filters by text
            // with type 0, the other by type 1 with empty text.
            string byName = post(a, "/Course/cCourseManger.aspx", new Dictionary<string, string> { { "bgText", "英语" }, { "bgType", "0" }, { "__EVENTTARGET", "bgSelect" } }).Body;
            Assert.Contains("i6英语", byName);
            Assert.DoesNotContain("i6数据库原理", byName);
            string byType = post(a, "/Course/cCourseManger.aspx", new Dictionary<string, string> { { "bgText", "" }, { "bgType", "1" }, { "__EVENTTARGET", "bgSelect" } }).Body;
            Assert.Contains("i6数据库原理", byType);
            Assert.DoesNotContain("i6英语", byType);

            // an administrator of another company changes nothing
            Browser x = site.SignIn(site.AddUser("i6c_admin2", 3, company("i6courses2")));
            // The foreign administrator tries closing, recommending, deleting and renaming; the
            // assertions after it show that the name, the recommendation count and cClose are all
            // unchanged.
            foreach (string flag in new[] { "sw=1", "tu=1", "delete=1" }) x.Get("/Course/cCourseManger.aspx?" + flag + "&cId=" + db);
            x.Post("/Course/cAddCourse.aspx?cId=" + db, x.Get("/Course/cAddCourse.aspx?cId=" + db).Body, new Dictionary<string, string> {
                { "bgCName", "i6x" }, { "bgFriend", "老师" }, { "txt_userids", teacher.ToString() }, { "bgStart", "2024-03-01" }, { "bgEnd", "2024-07-01" }, { "bgSubmit", "修改" } });
            Assert.Equal(db, courseId("i6数据库原理"));
            Assert.Equal(0, DbHelper.ScalarInt("select count(*) from z_courseRecommend where cId=@0", db));
            Assert.Equal(0, DbHelper.ScalarInt("select cClose from z_course where cId=@0", db));

            // sw=1 closes the course, and the page then offers an sw=0 link to reopen it.
            string closed = t.Get("/Course/cCourseManger.aspx?sw=1&cId=" + db).Body;
            Assert.Contains("value=\"课程已关闭成功\"", closed);
            Assert.Contains("sw=0&cId=" + db + "'>开启", closed);
            Assert.Contains("value=\"课程已开启成功\"", t.Get("/Course/cCourseManger.aspx?sw=0&cId=" + db).Body);

            // tu=1 makes the course a recommended one; its crId is then read from the database to
            // cancel it through cRecommend.
            Assert.Contains("value=\"此课程已成功设为推荐课程\"", t.Get("/Course/cCourseManger.aspx?tu=1&cId=" + db).Body);
            Assert.Contains("i6数据库原理", a.Get("/Course/cRecommend.aspx").Body);
            int crId = DbHelper.ScalarInt("select crId from z_courseRecommend where cId=@0", db);
            // The foreign administrator's cancel comes first; the own administrator's cancel
            // afterwards still reports success.
            x.Get("/Course/cRecommend.aspx?crId=" + crId + "&cId=" + db);
            string cancelled = a.Get("/Course/cRecommend.aspx?crId=" + crId + "&cId=" + db).Body;
            Assert.Contains("value=\"该课程已成功取消推荐\"", cancelled);
            Assert.DoesNotContain("i6数据库原理", cancelled);
            // The English course is recommended so the student's recommendation list has an entry
            // with an encoded name.
            a.Get("/Course/cCourseManger.aspx?tu=1&cId=" + english);
            Assert.Contains("i6英语&amp;", s.Get("/Course/cRecomList.aspx").Body);
            Assert.DoesNotContain("i6数据库原理", a.Get("/Course/cRecommend.aspx").Body);

            // Deleting removes the course row and its assignment rows too.
            string deleted = t.Get("/Course/cCourseManger.aspx?delete=1&cId=" + db).Body;
            Assert.Contains("value=\"删除课程成功\"", deleted);
            Assert.DoesNotContain("i6数据库原理", deleted);
            Assert.Equal(0, courseId("i6数据库原理"));
            Assert.Equal(0, assigned(db, teacher));

            // A student is redirected to the home page from every management page, and a teacher
            // from the recommendation page.
            foreach (string page in new[] { "cCourseManger.aspx", "cAddCourse.aspx", "cRecommend.aspx", "wareList.aspx", "cApplyEndo.aspx" })
                Assert.EndsWith("/Initial/myHome.aspx", s.Get("/Course/" + page).Location);
            Assert.EndsWith("/Initial/myHome.aspx", t.Get("/Course/cRecommend.aspx").Location);
        }

        [Fact]
        public void CoursewareComesFromTheTeachersZipsAndIsStudiedDownloadedAndDeleted()
        {
            int c = company("i6ware");
            int teacher = site.AddUser("i6w_teacher", 2, c), student = site.AddUser("i6w_student", 1, c);
            Browser t = site.SignIn(teacher), s = site.SignIn(student);
            int cId = addCourse(t, "i6课件课", teacher, "1");
            // Teachers' uploads live under UserFile/CourseRar/<teacher id>; the folder is removed
            // first so the list page reports the missing path.
            string dir = Path.Combine(SiteFixture.SiteDir, "UserFile", "CourseRar", teacher.ToString());
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Assert.Contains("没有这个路径", t.Get("/Course/wareList.aspx").Body);
            Directory.CreateDirectory(dir);
            // One real zip with two entries and one plain text file whose name holds "&" to test
            // encoding.
            File.WriteAllBytes(Path.Combine(dir, "i6lesson.zip"), zip("index.html", "<p>第一课</p>", "img/a.txt", "x"));
            File.WriteAllText(Path.Combine(dir, "notes A&B.txt"), "not a zip");

            // Loading the list unpacks the zip into a folder named after it, deletes the zip, and
            // lists other files by full name.
            string list = t.Get("/Course/wareList.aspx").Body;
            Assert.Contains("divClick(this,'i6lesson')", list);
            Assert.Contains("divClick(this,'notes A&amp;B.txt')", list);
            Assert.True(File.Exists(Path.Combine(dir, "i6lesson", "index.html")));
            Assert.False(File.Exists(Path.Combine(dir, "i6lesson.zip")));
            // a zip put again beside its folder is listed once
            File.WriteAllBytes(Path.Combine(dir, "i6lesson.zip"), zip("index.html", "<p>第一课</p>", "img/a.txt", "x"));
            // Assert.Single requires exactly one match; the parentheses are escaped for the regex.
            Assert.Single(Regex.Matches(t.Get("/Course/wareList.aspx").Body, "divClick\\(this,'i6lesson'\\)"));

            string add = "/Course/cAddCourserWare.aspx?cId=" + cId;
            // Choosing the non-zip file as courseware is refused with a message.
            Response refused = post(t, add, new Dictionary<string, string> { { "bgCName", "i6坏课件" }, { "bgUrl", "notes A&B.txt" }, { "bgSubmit", "增加" } });
            Assert.Contains("不是合法的ZIP压缩包", refused.Body);
            // Choosing the unpacked folder stores a "../" URL to its index.html, which an
            // anonymous Browser can then fetch as a static file.
            Response added = post(t, add, new Dictionary<string, string> { { "bgCName", "i6第一课" }, { "bgStart", "2024-03-01" }, { "bgEnd", "2024-04-01" }, { "bgUrl", "i6lesson" }, { "bgSubmit", "增加" } });
            Assert.Contains("value=\"点播课件增加成功\"", added.Body);
            int cwId = DbHelper.ScalarInt("select cwId from z_courseWare where cId=@0", cId);
            string url = (string)DbHelper.Scalar("select cwUrl from z_courseWare where cwId=@0", cwId);
            Assert.Equal("../UserFile/CourseRar/" + teacher + "/i6lesson/index.html", url);
            Assert.Contains("第一课", new Browser(site).Get("/UserFile/CourseRar/" + teacher + "/i6lesson/index.html").Body);

            // u=1 together with cwId opens the courseware edit form, filled with the stored start
            // date.
            string editPath = "/Course/cAddCourserWare.aspx?cwId=" + cwId + "&u=1&cId=" + cId;
            Response edit = t.Get(editPath);
            Assert.Contains("修改课件", edit.Body);
            Assert.Contains("2024-03-01", edit.Body);
            // The end date is sent empty and bgUrl is sent back in its stored form.
            Assert.Contains("value=\"课件修改成功\"", t.Post(editPath, edit.Body, new Dictionary<string, string> { { "bgCName", "i6第一课&新" }, { "bgStart", "2024-03-02" }, { "bgEnd", "" }, { "bgUrl", url }, { "bgSubmit", "修改" } }).Body);

            // The student's list shows the encoded name and no edit links, and opening it writes
            // one study record of stType 1.
            string wares = s.Get("/Course/cWList.aspx?cId=" + cId).Body;
            Assert.Contains("i6第一课&amp;新", wares);
            Assert.DoesNotContain("cAddCourserWare.aspx?cwId=", wares);
            Assert.Equal(1, DbHelper.ScalarInt("select count(*) from z_studyRecord where cId=@0 and uId=@1 and stType=1", cId, student));
            // The link token is computed with the same helper and site keys the site uses, so view
            // and download links can be matched exactly.
            string enc = util.MD5Encrypt(cwId.ToString(), site.Keys);
            Assert.Contains("cViewCourse.aspx?c=" + enc, wares);
            Assert.Contains("DownCourse.aspx?c=" + enc, wares);
            Assert.Contains("src=\"" + url + "\"", s.Get("/Course/cViewCourse.aspx?c=" + enc).Body);
            // A downloaded zip begins with "PK", the signature of a zip local file header.
            Assert.StartsWith("PK", s.Get("/Course/DownCourse.aspx?c=" + enc).Body);

            Assert.Contains("deleteCourseWare(" + cwId + "," + cId + ")", t.Get("/Course/cWList.aspx?cId=" + cId).Body);
            // neither a student nor another company's teacher deletes it
            s.Get("/Course/cWList.aspx?cwId=" + cwId + "&cId=" + cId);
            site.SignIn(site.AddUser("i6w_teacher2", 2, company("i6ware2"))).Get("/Course/cWList.aspx?cwId=" + cwId + "&cId=" + cId);
            Assert.Equal(1, DbHelper.ScalarInt("select count(*) from z_courseWare where cwId=@0", cwId));
            // Only the owner's request deletes the row; repeating it afterwards shows no success
            // message.
            Assert.Contains("value=\"删除课件成功\"", t.Get("/Course/cWList.aspx?cwId=" + cwId + "&cId=" + cId).Body);
            Assert.Equal(0, DbHelper.ScalarInt("select count(*) from z_courseWare where cwId=@0", cwId));
            Assert.DoesNotContain("删除课件成功", t.Get("/Course/cWList.aspx?cwId=" + cwId + "&cId=" + cId).Body);

            // Deleting the folder through the list page redirects back to it and removes the
            // folder from disk.
            Response deleted = post(t, "/Course/wareList.aspx", new Dictionary<string, string> { { "FileToDelete", "i6lesson" }, { "bgDelete", "删除选中的课件" } });
            Assert.EndsWith("wareList.aspx", deleted.Location);
            Assert.False(Directory.Exists(Path.Combine(dir, "i6lesson")));
            Assert.DoesNotContain("'i6lesson'", t.Get("/Course/wareList.aspx").Body);
        }

        /// <summary>
        /// Takes alternating entry names and texts, so an even number of arguments is required; an
        /// odd count fails at i + 1.
        /// </summary>
        private static byte[] zip(params string[] nameAndText)
        {
            MemoryStream ms = new MemoryStream();
            // leaveOpen is true because disposing the archive writes the zip's central directory
            // into ms, which must still be open for ToArray.
            using (ZipArchive archive = new ZipArchive(ms, ZipArchiveMode.Create, true))
                for (int i = 0; i < nameAndText.Length; i += 2)
                    using (StreamWriter w = new StreamWriter(archive.CreateEntry(nameAndText[i]).Open(), Encoding.UTF8))
                        w.Write(nameAndText[i + 1]);
            return ms.ToArray();
        }

        [Fact]
        public void StudentsApplyTeachersApproveOrRefuseAndAssignUsers()
        {
            int c = company("i6enrol");
            int teacher = site.AddUser("i6e_teacher", 2, c), s1 = site.AddUser("i6e_s1&", 1, c), s2 = site.AddUser("i6e_s2", 1, c), s3 = site.AddUser("i6e_s3&", 1, c);
            // Only s3 gets this class name, so the class search later finds s3 and not s2.
            DbHelper.Execute("update z_userinfo set sName='i6二班' where uId=@0", s3);
            Browser t = site.SignIn(teacher), b1 = site.SignIn(s1), b2 = site.SignIn(s2);
            int cId = addCourse(t, "i6推荐课", teacher, "1");
            // Recommending the course puts it on the students' recommendation list with an
            // applyCourse link.
            t.Get("/Course/cCourseManger.aspx?tu=1&cId=" + cId);

            string recom = b1.Get("/Course/cRecomList.aspx").Body;
            Assert.Contains("applyCourse(" + cId + ",", recom);
            Assert.Contains("i6推荐课的介绍", b1.Get("/Course/cApplyLook.aspx?cId=" + cId).Body);
            // The course name goes into the query escaped; the form echoes it followed by a space.
            string apply = "/Course/cApplyCourse.aspx?cId=" + cId + "&cName=" + Uri.EscapeDataString("i6推荐课");
            Response form = b1.Get(apply);
            Assert.Contains("我现申请学习“i6推荐课 ”课程", form.Body);
            // A successful application answers with a page that calls showPass().
            Assert.Contains("showPass();", b1.Post(apply, form.Body, new Dictionary<string, string> { { "bgText", "请批准 A&B" }, { "Button1", "提交申请" } }).Body);
            Assert.Contains("showPass();", post(b2, apply, new Dictionary<string, string> { { "bgText", "我也想学" }, { "Button1", "提交申请" } }).Body);

            string applied = t.Get("/Course/cApplyEndo.aspx").Body;
            Assert.Contains("i6e_s1&amp;的名字", applied);
            Assert.Contains("title='请批准 A&amp;B'", applied);
            int a1 = DbHelper.ScalarInt("select aId from z_courseApply where uId=@0", s1), a2 = DbHelper.ScalarInt("select aId from z_courseApply where uId=@0", s2);
            // Shared query tail: prefixed with "p" it becomes p=1 to approve, with "n" it becomes
            // n=1 to refuse.
            string q = "=1&cId=" + cId + "&cName=i6%e6%8e%a8%e8%8d%90%e8%af%be&uName=x&uId=";
            Assert.Contains("value=\"审批成功\"", t.Get("/Course/cApplyEndo.aspx?p" + q + s1 + "&aId=" + a1).Body);
            Assert.Contains("value=\"回绝成功\"", t.Get("/Course/cApplyEndo.aspx?n" + q + s2 + "&aId=" + a2).Body);
            Assert.Equal(1, assigned(cId, s1));
            Assert.Equal(0, assigned(cId, s2));
            // Each decision sends the student a message; its title is read through the receive
            // table joined on mId.
            Assert.Equal("您申请的课程已通过老师的审批", DbHelper.Scalar("select m.mTitle from z_message m join z_message_receive r on r.mId=m.mId where r.receive_uId=@0", s1));
            Assert.Equal("老师回绝了您的课程申请", DbHelper.Scalar("select m.mTitle from z_message m join z_message_receive r on r.mId=m.mId where r.receive_uId=@0", s2));
            // Once both applications are handled none is left, and the approved course is no
            // longer offered to s1 for applying.
            Assert.Contains("暂无学习申请记录", t.Get("/Course/cApplyEndo.aspx").Body);
            Assert.DoesNotContain("applyCourse(" + cId + ",", b1.Get("/Course/cRecomList.aspx").Body);

            // The assigned type-1 course is listed by default, left out with ctype=2, and found
            // only by a matching search text.
            Assert.Contains("i6推荐课", b1.Get("/Course/cList.aspx").Body);
            Assert.DoesNotContain("i6推荐课", b1.Get("/Course/cList.aspx?ctype=2").Body);
            Assert.DoesNotContain("i6推荐课", post(b1, "/Course/cList.aspx", new Dictionary<string, string> { { "bgText", "化学" }, { "__EVENTTARGET", "Button1" } }).Body);
            Assert.Contains("i6推荐课", post(b1, "/Course/cList.aspx", new Dictionary<string, string> { { "bgText", "推荐" }, { "__EVENTTARGET", "Button1" } }).Body);

            string assign = "/Course/cAssign.aspx?cId=" + cId;
            string given = t.Get(assign).Body;
            Assert.Contains("i6e_s1&amp;的名字", given);
            Assert.DoesNotContain("i6e_s1&的", given);
            // bgType 2 searches by class name; the row renders the user id as a checkbox value
            // beside the encoded real name.
            string found = post(t, assign, new Dictionary<string, string> { { "bgName", "i6二班" }, { "bgType", "2" }, { "Button1", "查找" } }).Body;
            Assert.Contains("value=" + s3 + " name='bgCheck'/>i6e_s3&amp;的名字", found);
            Assert.DoesNotContain("value=" + s2 + " name='bgCheck'", found);
            // The assignment is posted through txt_userids with the display name in bgFriend.
            Response done = post(t, assign, new Dictionary<string, string> { { "txt_userids", s3.ToString() }, { "bgFriend", "i6e_s3的名字" }, { "__EVENTTARGET", "bgSubmit" } });
            Assert.Contains("value=\"课程分配成功\"", done.Body);
            int aId = DbHelper.ScalarInt("select aId from z_courseAssign where cId=@0 and uId=@1", cId, s3);
            // A teacher of another company tries to remove the assignment first; the owner's
            // delete link and removal follow.
            site.SignIn(site.AddUser("i6e_teacher2", 2, company("i6enrol2"))).Get("/Course/cAssign.aspx?caId=" + aId + "&ccId=" + cId);
            Assert.Contains("deleAssign(" + aId + "," + cId + ")", t.Get(assign).Body);
            Assert.Contains("value=\"此权限值成功删除\"", t.Get("/Course/cAssign.aspx?caId=" + aId + "&ccId=" + cId).Body);
            Assert.Equal(0, assigned(cId, s3));
        }

        [Fact]
        public void CommentsAreAddedWithEmoticonsListedAndDeletedByTeachers()
        {
            int c = company("i6comment");
            int teacher = site.AddUser("i6m_teacher", 2, c), student = site.AddUser("i6m_student&", 1, c);
            Browser t = site.SignIn(teacher), s = site.SignIn(student);
            int cId = addCourse(t, "i6评论课", teacher, "1");
            string path = "/Course/cComment.aspx?cId=" + cId;
            // The comment mixes an HTML tag with the emoticon code [em:3:].
            Assert.Contains("value=\"您的信息发表成功\"", post(s, path, new Dictionary<string, string> { { "bgComments", "好课<b>[em:3:]" }, { "bgSubmit", "发表" } }).Body);

            string seen = s.Get(path).Body;
            // The tag comes back encoded while the code becomes the image expression/3.gif.
            Assert.Contains("好课&lt;b&gt;<img src='../images/expression/3.gif'/>", seen);
            Assert.Contains("i6m_student&amp;的名字", seen);
            Assert.DoesNotContain("i6m_student&的", seen);
            // Students see no delete links on comments; the teacher's page has one per comment.
            Assert.DoesNotContain("de=1", seen);
            int ccId = DbHelper.ScalarInt("select ccId from z_courseComment where cId=@0", cId);
            Assert.Contains("mId=" + ccId + "&de=1&cId=" + cId, t.Get(path).Body);
            // Neither the student nor a teacher of another company removes the comment, as the
            // next check shows.
            s.Get("/Course/cComment.aspx?mId=" + ccId + "&de=1&cId=" + cId);
            site.SignIn(site.AddUser("i6m_teacher2", 2, company("i6comment2"))).Get("/Course/cComment.aspx?mId=" + ccId + "&de=1&cId=" + cId);
            Assert.Contains("好课", t.Get(path).Body);
            Assert.Contains("value=\"删除成功\"", t.Get("/Course/cComment.aspx?mId=" + ccId + "&de=1&cId=" + cId).Body);
            Assert.DoesNotContain("好课", t.Get(path).Body);
        }
    }

    /// <summary>The rules the course pages rest on.</summary>
    [Collection("site")]
    public class CourseRules
    {
        private readonly SiteFixture site;

        public CourseRules(SiteFixture site)
        {
            this.site = site;
        }

        [Fact]
        public void ListsKeepToTheKindAndLeaveOutClosedAndAssignedCourses()
        {
            // The company row is inserted directly so the data-layer calls below get its id.
            int c = DbHelper.Insert("insert into z_compayinfo (cName) values ('i6rules')");
            int teacher = site.AddUser("i6r_teacher", 2, c), student = site.AddUser("i6r_student", 1, c);
            // The kind argument is 2 for the course meant to show up under ctype=2 and 1 for the
            // other.
            int live = z_course.addCourse(c, "i6直播课", 2, teacher, "老师", "", "2024-03-01", "", 1, "");
            int other = z_course.addCourse(c, "i6点播课", 1, teacher, "老师", "", "", "", 1, "");
            // Returns the number of new assignments: 2 the first time, 0 when the same student is
            // given again.
            Assert.Equal(2, z_course.setCourseAssign_Stu(live, "i6直播课", student + "," + teacher, "学生,老师"));
            Assert.Equal(0, z_course.setCourseAssign_Stu(live, "i6直播课", student.ToString(), "学生"));
            z_course.setCourseAssign(other, "i6点播课", student, "学生");

            // the search of the live-class list searches live classes (cList's mend)
            Browser s = site.SignIn(student);
            string found = s.Post("/Course/cList.aspx?ctype=2", s.Get("/Course/cList.aspx?ctype=2").Body,
                new Dictionary<string, string> { { "bgText", "i6" }, { "__EVENTTARGET", "Button1" } }).Body;
            Assert.Contains("i6直播课", found);
            Assert.DoesNotContain("i6点播课", found);
            // showCourse with 1 closes the live course, and the live list then leaves it out.
            z_course.showCourse(live, 1, c);
            Assert.DoesNotContain("i6直播课", s.Get("/Course/cList.aspx?ctype=2").Body);

            z_course.tuCourse(other, c);
            // A second tuCourse on the same course returns 0.
            Assert.Equal(0, z_course.tuCourse(other, c));
            int rows = 0;
            // The student is assigned the only recommended course, so the student's recommendation
            // list is empty while the teacher's has one row.
            Assert.Equal(0, z_course.getCourseRecommend(c, student, 0, 10, ref rows).Tables[0].Rows.Count);
            Assert.Equal(1, z_course.getCourseRecommend(c, teacher, 0, 10, ref rows).Tables[0].Rows.Count);
            // Searching "i6r" with kind 1 finds the student by real name; kind 3 finds nobody
            // here.
            Assert.Equal("i6r_student的名字", z_course.getUserIfo_type("i6r", teacher, 1, c).Tables[0].Rows[0]["uRealName"]);
            Assert.Equal(0, z_course.getUserIfo_type("i6r", teacher, 3, c).Tables[0].Rows.Count);
        }

        [Fact]
        public void AFileThatIsNoZipIsLeftAsItWasAndAZipReplacesItsFolder()
        {
            // The trailing slash lets later paths be built by plain concatenation.
            string dir = Path.Combine(Path.GetTempPath(), "i6zip" + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(dir + "w/old");
            File.WriteAllText(dir + "bad.zip", "garbage");
            // A file that is not a zip makes decompression return false, stays in place, and no
            // target folder is created.
            Assert.False(util.decompression(dir, "bad.zip", dir + "bad/"));
            Assert.True(File.Exists(dir + "bad.zip"));
            Assert.False(Directory.Exists(dir + "bad"));

            // A zip with one empty entry replaces the folder's old content completely and is
            // deleted once unpacked.
            using (ZipArchive z = ZipFile.Open(dir + "w.zip", ZipArchiveMode.Create)) z.CreateEntry("new.htm");
            Assert.True(util.decompression(dir, "w.zip", dir + "w/"));
            Assert.True(File.Exists(dir + "w/new.htm"));
            Assert.False(Directory.Exists(dir + "w/old"));
            Assert.False(File.Exists(dir + "w.zip"));
            Directory.Delete(dir, true);
        }
    }
}
