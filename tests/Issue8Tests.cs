/*
 * End-to-end xUnit tests for the question rooms, study and exam records, statistics pages and home
 * page, driven through signed-in Browser sessions from the shared SiteFixture. Each test builds
 * its own company, users and rows, either through the pages or directly through the studyBLL
 * classes and SQL, then checks the HTML or plain-text answers the pages return. Room tests pass
 * the room key found in the list to joinAnswer.aspx for joining, chatting, locking and leaving.
 * The record, statistics and home tests check which users see whose figures, what a role-1 user
 * may not delete, and that company data stays within its company.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using studyBLL;
using studyBLL.command;
using studyDAT;
using Xunit;
using static Tests.Shared;

namespace Tests
{
    [Collection("site")]
    public class Issue8Tests
    {
        /// <summary>
        /// Fixture handed in by xUnit for the "site" collection; it adds users, signs them in and
        /// holds the key used for room ids.
        /// </summary>
        private readonly SiteFixture site;

        public Issue8Tests(SiteFixture site)
        {
            this.site = site;
        }

        /// <summary>the room's key in the list's "参加答疑" link (the only open room of the company).</summary>
        private static string joinKey(Browser b)
        {
            // Takes the first match only; group 1 holds the uppercase hex key, and with no match
            // the result is an empty string.
            return Regex.Match(b.Get("/Answer/Default.aspx").Body, @"joinAnswer_ById\('([0-9A-F]+)'\)").Groups[1].Value;
        }

        private static string say(Browser b, string key, int type, string toUser, string text)
        {
            // Posts straight to joinAnswer.aspx with an empty page body, no GET first; toUser is
            // "id|name", with 0|所有人 addressing everyone, and the page answers ok on success.
            return b.Post("/Answer/joinAnswer.aspx", "", F("sendAId", key, "type", type.ToString(), "toUser", toUser, "context", text)).Body;
        }

        private static string refresh(Browser b, string key)
        {
            // Each poll answers in plain text: the member list as id,name; pairs ended by #, or a
            // message line such as #from|to|text|type|amId.
            return b.Get("/Answer/joinAnswer.aspx?strAid=" + key).Body;
        }

        [Fact]
        public void TeacherOpensARoomStudentJoinsTheyTalkTheRoomIsLockedAndLeft()
        {
            int c = company("answers8");
            int tId = site.AddUser("a8_teacher", (int)Role.Teacher, c), sId = site.AddUser("a8_student", (int)Role.Student, c);
            Browser teacher = site.SignIn(tId), student = site.SignIn(sId);

            string add = teacher.Get("/Answer/addAnswer.aspx").Body;
            // Adding a room reports through a value attribute, 增加成功, and the edit form then shows
            // the name and the 修改 button.
            Assert.Contains("value=\"增加成功\"", teacher.Post("/Answer/addAnswer.aspx", add,
                F("bgCName", "物理答疑", "bgStart", "2025-03-01", "bgEnd", "2025-03-31", "bgSubmit", "添加")).Body);
            int aId = DbHelper.ScalarInt("select aId from z_answers where companyId=@0", c);
            string edit = teacher.Get("/Answer/addAnswer.aspx?aid=" + aId).Body;
            Assert.Contains("value=\"物理答疑\"", edit);
            Assert.Contains("value=\"修改\"", edit);
            Assert.Contains("value=\"修改成功\"", teacher.Post("/Answer/addAnswer.aspx?aid=" + aId, edit,
                F("bgCName", "物理答疑二", "bgStart", "2025-03-02", "bgEnd", "2025-04-30", "bgSubmit", "修改")).Body);
            string list = teacher.Get("/Answer/manAnswer.aspx").Body;
            Assert.Contains("物理答疑二", list);
            // The end date is compared as the current culture's short date, the same way the list
            // formats it.
            Assert.Contains(System.DateTime.Parse("2025-04-30").ToString("d"), list);

            string key = joinKey(student);
            // Opening the room with a= joins it; only the room's creator gets the lockAnswer(1)
            // control, and a role-1 user's lock request answers no.
            Assert.Contains("lockAnswer(1)", teacher.Get("/Answer/joinAnswer.aspx?a=" + key).Body);
            Assert.DoesNotContain("lockAnswer(1)", student.Get("/Answer/joinAnswer.aspx?a=" + key).Body);
            Assert.Equal("no", student.Get("/Answer/joinAnswer.aspx?isLock=1&lockAid=" + key).Body);
            // With no messages yet the poll returns only the members, student first then teacher,
            // ending in #.
            Assert.Equal(sId + ",a8_student的名字;" + tId + ",a8_teacher的名字;#", refresh(teacher, key));

            Assert.Equal("ok", say(teacher, key, 0, "0|所有人", "大家好"));
            Assert.Equal("ok", say(student, key, 1, tId + "|a8_teacher的名字", "老师，请问第二题"));
            // Two polls are joined so each message shows up whichever poll carries it.
            string heard = refresh(student, key) + refresh(student, key);
            Assert.Contains("#a8_teacher的名字|所有人|大家好|0|", heard);
            Assert.Contains("#a8_student的名字|a8_teacher的名字|老师，请问第二题|1|", heard);
            Assert.Contains("#a8_student的名字|a8_teacher的名字|老师，请问第二题|1|", refresh(teacher, key) + refresh(teacher, key));

            // While locked, the list offers joinAnswer_ById_no() instead of the join link; after
            // unlocking, the same key is listed again.
            Assert.Equal("答疑室锁定成功", teacher.Get("/Answer/joinAnswer.aspx?isLock=1&lockAid=" + key).Body);
            Assert.Contains("joinAnswer_ById_no()", student.Get("/Answer/Default.aspx").Body);
            Assert.Equal("解锁成功", teacher.Get("/Answer/joinAnswer.aspx?isLock=0&lockAid=" + key).Body);
            Assert.Equal(key, joinKey(student));

            // Leaving with exits= removes the member, so the teacher's poll lists only the
            // teacher.
            student.Get("/Answer/joinAnswer.aspx?exits=" + key);
            Assert.Equal(tId + ",a8_teacher的名字;#", refresh(teacher, key));

            Assert.Contains("value=\"删除成功\"", teacher.Get("/Answer/manAnswer.aspx?aId=" + aId).Body);
            Assert.Contains("没有找到可用的答疑室", student.Get("/Answer/Default.aspx").Body);
        }

        [Fact]
        public void RoomsAreTheCompanysAndANamelessOneIsNotMade()
        {
            int c = company("answers8b"), other = company("answers8c");
            int tId = site.AddUser("a8b_teacher", (int)Role.Teacher, c), oId = site.AddUser("a8b_other", (int)Role.Teacher, other);
            Browser teacher = site.SignIn(tId), outsider = site.SignIn(oId);
            string add = teacher.Get("/Answer/addAnswer.aspx").Body;
            // A name of only spaces must not create a room, while one with empty start and end
            // dates is created, leaving exactly one room for the company.
            Assert.DoesNotContain("增加成功", teacher.Post("/Answer/addAnswer.aspx", add, F("bgCName", "  ", "bgSubmit", "添加")).Body);
            teacher.Post("/Answer/addAnswer.aspx", add, F("bgCName", "化学答疑", "bgStart", "", "bgEnd", "", "bgSubmit", "添加"));
            int aId = DbHelper.ScalarInt("select aId from z_answers where companyId=@0", c);
            Assert.Equal(1, DbHelper.ScalarInt("select count(*) from z_answers where companyId=@0", c));

            // The room key is the room id hashed with the site's keys, so an outsider can be
            // handed a valid key; that user's lock request still answers no, and the room is
            // neither listed nor deletable from another company.
            string key = util.MD5Encrypt(aId.ToString(), site.Keys);
            Assert.Equal("no", outsider.Get("/Answer/joinAnswer.aspx?isLock=1&lockAid=" + key).Body);
            Assert.DoesNotContain("化学答疑", outsider.Get("/Answer/Default.aspx").Body);
            Assert.DoesNotContain("删除成功", outsider.Get("/Answer/manAnswer.aspx?aId=" + aId).Body);
            Assert.Contains("化学答疑", teacher.Get("/Answer/manAnswer.aspx").Body);
            // A room added directly with ampersands in its name and creator must be encoded on
            // both list pages.
            z_answers.addAnswers("化学&物理", tId, "甲&乙", c, "", "");
            foreach (string list in new[] { "/Answer/Default.aspx", "/Answer/manAnswer.aspx" })
            {
                string rooms = teacher.Get(list).Body;
                Assert.Contains(">化学&amp;物理</td>", rooms);
                Assert.Contains(">甲&amp;乙</a>", rooms);
            }
        }

        [Fact]
        public void PrivateWordsReachOnlyTheirTwoAndLateComersHearFromTheirArrivalOn()
        {
            int c = company("answers8d");
            int tId = site.AddUser("a8d_teacher", (int)Role.Teacher, c), s1 = site.AddUser("a8d_s1", (int)Role.Student, c), s2 = site.AddUser("a8d_s2", (int)Role.Student, c);
            z_answers.addAnswers("生物答疑", tId, "a8d_teacher的名字", c, "", "");
            Browser teacher = site.SignIn(tId), one = site.SignIn(s1), two = site.SignIn(s2);
            string key = joinKey(teacher);
            // The teacher and s1 join before the first public message; s2 joins only after it.
            teacher.Get("/Answer/joinAnswer.aspx?a=" + key);
            one.Get("/Answer/joinAnswer.aspx?a=" + key);
            say(teacher, key, 0, "0|所有人", "开始前");
            two.Get("/Answer/joinAnswer.aspx?a=" + key);

            say(one, key, 1, tId + "|a8d_teacher的名字", "私下的问题");
            say(teacher, key, 0, s1 + "|a8d_s1的名字", "公开的回答");
            // s2's first poll must end with the public answer sent after s2 joined, tagged with
            // the newest amId, not with s1's private question to the teacher; the next poll has
            // nothing new and ends with #.
            Assert.EndsWith("#a8d_teacher的名字|a8d_s1的名字|公开的回答|0|" + DbHelper.ScalarInt("select max(amId) from z_answers_msg"), refresh(two, key));
            Assert.EndsWith("#", refresh(two, key));
            // s1, present from the start, gets the three messages one poll after another in the
            // order they were sent.
            Assert.Contains("|开始前|0|", refresh(one, key));
            Assert.Contains("|私下的问题|1|", refresh(one, key));
            Assert.Contains("|公开的回答|0|", refresh(one, key));
        }

        [Fact]
        public void StudyRecordsShowPerUserAndInDetailAndAnAdministratorDeletesThem()
        {
            int c = company("records8");
            int sId = site.AddUser("r8_student", (int)Role.Student, c), tId = site.AddUser("r8_teacher", (int)Role.Teacher, c);
            int amp = site.AddUser("r8_a&b", (int)Role.Student, c);
            // Records take a course id, course name, type, user id, name, a value of 1 or 2, and
            // company; type 3 rows are exams, kept apart from the study lists below.
            z_studyRecord.add_Record(801, "会计基础", 1, amp, "r8_a&b的名字", 1, c);
            z_studyRecord.add_Record(805, "A&B考试", 3, amp, "r8_a&b的名字", 1, c);
            int aId = site.AddUser("r8_admin", (int)Role.TeacherAssistant, c);
            // The same course is added twice for the student, so its detail row must read 2 次.
            z_studyRecord.add_Record(801, "会计基础", 1, sId, "r8_student的名字", 1, c);
            z_studyRecord.add_Record(801, "会计基础", 1, sId, "r8_student的名字", 1, c);
            z_studyRecord.add_Record(802, "税法概要", 2, sId, "r8_student的名字", 1, c);
            z_studyRecord.add_Record(801, "会计基础", 1, tId, "r8_teacher的名字", 2, c);
            z_studyRecord.add_Record(804, "O'Level", 1, sId, "r8_student的名字", 1, c);
            // The exam row is inserted by SQL so its id can be kept for the delete checks.
            int examId = DbHelper.Insert("insert into z_studyRecord (cId, cName, stType, uId, uReal, rId, companyId, stTime, stCount) values (803, '期末考试', 3, @0, 'r8_student的名字', 1, @1, @2, 1)",
                sId, c, System.DateTime.Now);
            Browser student = site.SignIn(sId), admin = site.SignIn(aId);

            string mine = student.Get("/studyRecord/studyRecord.aspx").Body;
            Assert.Contains("viewRecord.aspx?t=1&u=" + sId, mine);
            // A role-1 user sees only their own entry.
            Assert.DoesNotContain("r8_teacher的名字", mine);
            string all = admin.Get("/studyRecord/studyRecord.aspx").Body;
            Assert.Contains("r8_student的名字", all);
            Assert.Contains("r8_teacher的名字", all);
            Assert.Contains(">r8_a&amp;b的名字</a>", all);
            Assert.Contains(">r8_a&amp;b的名字</a>", admin.Get("/studyRecord/examRecord.aspx").Body);
            Assert.Contains(">A&amp;B考试</td>", admin.Get("/studyRecord/viewRecord_Exam.aspx?t=1&u=" + amp).Body);
            // The search with bgText_Scan matches names, so r8_teach finds the teacher only.
            string found = admin.Post("/studyRecord/studyRecord.aspx", all, F("bgText_Scan", "r8_teach", "__EVENTTARGET", "Button1")).Body;
            Assert.Contains("r8_teacher的名字", found);
            Assert.DoesNotContain("r8_student的名字", found);

            string path = "/studyRecord/viewRecord.aspx?t=1&u=" + sId;
            string detail = admin.Get(path).Body;
            // The assertion needs the count cell exactly as rendered, including the newline
            // between the two td elements.
            Assert.Contains("会计基础</td>\n<td style='width: 12%;' class='booklistTd'>2 次", detail);
            Assert.DoesNotContain("期末考试", detail);
            // A role-1 user gets deleStudyRecode_no() instead of the delete call.
            Assert.Contains("deleStudyRecode_no()", student.Get(path).Body);
            string searched = admin.Post(path, detail, F("bgText_Scan", "税法", "__EVENTTARGET", "Button1")).Body;
            Assert.Contains("税法概要", searched);
            Assert.DoesNotContain("会计基础", searched);
            // A search for a term with an apostrophe must work and show it encoded as &#39;.
            Assert.Contains("booklistTd'>O&#39;Level</td>", admin.Post(path, detail, F("bgText_Scan", "O'Level", "__EVENTTARGET", "Button1")).Body);
            int stId = DbHelper.ScalarInt("select stId from z_studyRecord where uId=@0 and cId=802", sId);
            Assert.Contains("deleStudyRecode(" + stId + "," + sId + ")", detail);
            Browser teacher = site.SignIn(tId);
            // A role-2 user must see neither the student's study records nor the exam records.
            Assert.DoesNotContain("税法概要", teacher.Get(path).Body);
            Assert.DoesNotContain("期末考试", teacher.Get("/studyRecord/viewRecord_Exam.aspx?t=1&u=" + sId).Body);
            // Delete requests from the student themself leave both rows in place, as the count of
            // 2 proves; the role-TeacherAssistant user then deletes the study row.
            student.Get("/studyRecord/viewRecord.aspx?srId=" + stId + "&useId=" + sId);
            student.Get("/studyRecord/viewRecord_Exam.aspx?srId=" + examId + "&useId=" + sId);
            Assert.Equal(2, DbHelper.ScalarInt("select count(*) from z_studyRecord where stId in (@0, @1)", stId, examId));
            Assert.Contains("value=\"删除成功\"", admin.Get("/studyRecord/viewRecord.aspx?srId=" + stId + "&useId=" + sId).Body);
            Assert.DoesNotContain("税法概要", admin.Get(path).Body);

            // The exam list links to the student's exam detail, which holds only type 3 rows and
            // offers deleStudyRecode_Exam(examId,sId); after that record is deleted, the list
            // shows its empty text.
            Assert.Contains("viewRecord_Exam.aspx?t=1&u=" + sId, student.Get("/studyRecord/examRecord.aspx").Body);
            Assert.DoesNotContain("r8_teacher的名字", admin.Get("/studyRecord/examRecord.aspx").Body);
            string exam = admin.Get("/studyRecord/viewRecord_Exam.aspx?t=1&u=" + sId).Body;
            Assert.Contains("期末考试", exam);
            Assert.DoesNotContain("会计基础", exam);
            Assert.Contains("deleStudyRecode_Exam(" + examId + "," + sId + ")", exam);
            Assert.Contains("value=\"删除成功\"", admin.Get("/studyRecord/viewRecord_Exam.aspx?srId=" + examId + "&useId=" + sId).Body);
            Assert.Contains("没有找到参加过考试的学员", student.Get("/studyRecord/examRecord.aspx").Body);
        }

        [Fact]
        public void ExamRecordsPageOnToTheirOwnNextPage()
        {
            int c = company("records8b");
            int sId = site.AddUser("r8b_student", (int)Role.Student, c);
            // Eleven exam rows, one to eleven minutes old, named 测验01 to 测验11.
            for (int i = 1; i <= 11; i++)
                DbHelper.Execute("insert into z_studyRecord (cId, cName, stType, uId, uReal, rId, companyId, stTime, stCount) values (@0, @1, 3, @2, 'r8b', 1, @3, @4, 1)",
                    900 + i, "测验" + i.ToString("00"), sId, c, System.DateTime.Now.AddMinutes(-i));
            Browser b = site.SignIn(sId);
            // The first page must link onward with page=1 while keeping t and u, and 测验11, the
            // oldest, must appear on that page.
            Assert.Contains("viewRecord_Exam.aspx?page=1&t=1&u=" + sId, b.Get("/studyRecord/viewRecord_Exam.aspx?t=1&u=" + sId).Body);
            Assert.Contains("测验11", b.Get("/studyRecord/viewRecord_Exam.aspx?page=1&t=1&u=" + sId).Body);
        }

        private static void figures(string page, params string[] idText)
        {
            // idText alternates element ids and texts; each pair must appear as id="x">text<, e.g.
            // id="bgCourse">1 门<.
            for (int i = 0; i < idText.Length; i += 2) Assert.Contains("id=\"" + idText[i] + "\">" + idText[i + 1] + "<", page);
        }

        [Fact]
        public void StatisticsShowAUsersOwnFiguresAnAdministratorsViewOfEachAndTheCompanysTotals()
        {
            int c = company("analyze8");
            int tId = site.AddUser("z8_teacher", (int)Role.Teacher, c), sId = site.AddUser("z8_student", (int)Role.Student, c);
            int aId = site.AddUser("z8_admin", (int)Role.TeacherAssistant, c);
            // A student of another company must not appear in this company's list or totals.
            site.AddUser("z8_elsewhere", (int)Role.Student, company("analyze8b"));
            int cId = z_course.addCourse(c, "统计学", 1, tId, "z8_teacher的名字", "", "", "", 1, "");
            z_course.setCourseAssign(cId, "统计学", sId, "z8_student的名字");
            DbHelper.Execute("insert into z_studyRecord (cId, cName, stType, uId, uReal, rId, companyId, stTime) values (@0, '统计学', 3, @1, 'z8', 1, @2, @3)", cId, sId, c, System.DateTime.Now);
            // The teacher creates the vote but only the student casts one, so the student shows 1
            // 条 for votes and the teacher 0 条.
            int vId = z_Vote.addVote("午餐", "2020-01-01", "2099-01-01", 1, 1, tId, c, "");
            DbHelper.Execute("insert into z_Vote_user (vId, sId, uId) values (@0, 0, @1)", vId, sId);
            z_friend.addFriend(sId, 1, "z8_student的名字", tId, "z8_teacher的名字", "2024-01-01 08:00:00");
            z_keep.addKeep("网页", "http://example.com/", 0, sId, "z8_student的名字", "2024-01-01 08:00:00");
            z_contact.addContact(0, "", sId, "张三", "张三", "", "", "", "", "", "", "");
            z_share.addShare("讲义", "/share/a.txt", c, "1 KB", "2024-01-01 08:00:00");
            z_notify.Insert(c, "通知", "内容", "2024-01-01 08:00:00", aId, "z8_admin的名字");
            Browser student = site.SignIn(sId), admin = site.SignIn(aId);

            string mine = student.Get("/Analyze/Oneself.aspx").Body;
            Assert.Contains("viewOnself(" + sId + ",1)", mine);
            Assert.DoesNotContain("z8_teacher的名字", mine);
            // A role-1 user's figures are titled 学习课程, and each kind of data added above counts 1.
            figures(student.Get("/Analyze/viewOneself.aspx?uid=" + sId + "&role=1").Body,
                "bgCourTitle", "学习课程", "bgCourse", "1 门", "bgExam", "1 门", "bgVote", "1 条", "bgFriend", "1 人", "bgKeep", "1 条", "bgConcatn", "1 条");

            string all = admin.Get("/Analyze/Oneself.aspx").Body;
            Assert.Contains("viewOnself(" + tId + ",2)", all);
            Assert.Contains("viewOnself(" + sId + ",1)", all);
            Assert.DoesNotContain("z8_elsewhere", all);
            string found = admin.Post("/Analyze/Oneself.aspx", all, F("bgText_Scan", "z8_teach", "__EVENTTARGET", "Button1")).Body;
            Assert.Contains("viewOnself(" + tId + ",2)", found);
            Assert.DoesNotContain("z8_student的名字", found);
            // A role-2 user's view is titled 开设课程 and 开设考试 instead.
            figures(admin.Get("/Analyze/viewOneself.aspx?uid=" + tId + "&role=2").Body,
                "bgCourTitle", "开设课程", "bgCourse", "1 门", "bgExamTitle", "开设考试", "bgExam", "1 门", "bgVote", "0 条", "bgFriend", "1 人", "bgKeep", "0 条");

            // Company totals count one student and one teacher; the role-TeacherAssistant user is
            // counted as neither.
            figures(admin.Get("/Analyze/SysAnalyze.aspx").Body, "bgCourse", "1 门", "bgArrange", "1 门", "bgShare", "1 条", "bgExam", "1 道",
                "bgStu", "1 人", "bgTea", "1 人", "bgVote", "1 条", "bgNotify", "1 条");
        }

        [Fact]
        public void HomePageShowsCountsNewestCoursesAndTeachersOrStudentsAndRecordsTheDaysFirstLogin()
        {
            int c = company("home8");
            int tId = site.AddUser("h8_teacher", (int)Role.Teacher, c), sId = site.AddUser("h8_student", (int)Role.Student, c);
            int aId = site.AddUser("h8_admin", (int)Role.TeacherAssistant, c);
            z_student_teacher.Add(sId, "h8_student的名字", tId, "h8_teacher的名字");
            int cId = z_course.addCourse(c, "家常菜", 1, tId, "h8_teacher的名字", "", "2025-05-01", "2025-06-30", 1, "");
            z_course.setCourseAssign(cId, "家常菜", sId, "h8_student的名字");
            z_message.insertMymessage("h8msg", c, tId, "h8_teacher的名字", "作业", "请交作业", sId.ToString(), "h8_student的名字", 0, System.DateTime.Now.ToString());
            z_friend.addFriend(sId, 1, "h8_student的名字", tId, "h8_teacher的名字", "2024-01-01 08:00:00");
            z_notify.Insert(c, "放假", "内容", "2024-01-01 08:00:00", aId, "h8_admin的名字");
            Browser student = site.SignIn(sId);

            string home = student.Get("/Initial/myHome.aspx").Body;
            // Each count is 1 for the student: the one message, the assigned course, the linked
            // teacher and the notice.
            figures(home, "bgMessage", "1", "bgCourse", "1", "bgFellow", "1", "bgNotify", "1");
            Assert.Contains("cWList.aspx?cId=" + cId + "'>家常菜</a>", home);
            Assert.Contains("<dd class='dd4'>2025-05-01</dd>", home);
            Assert.Contains("myteacher.gif", home);
            Assert.Contains("uMain.aspx?uId=" + tId + "'>h8_teacher的名字</a></li>", home);
            // The first visit stores a login time; after it is overwritten with an old value, a
            // later visit must leave that value unchanged.
            Assert.NotEqual("", DbHelper.Scalar("select uLoginTime from z_userinfo where uId=@0", sId).ToString());
            DbHelper.Execute("update z_userinfo set uLoginTime='2001-01-01 08:00:00' where uId=@0", sId);
            student.Get("/Initial/myHome.aspx");
            Assert.Equal(new System.DateTime(2001, 1, 1, 8, 0, 0), DbHelper.Scalar("select uLoginTime from z_userinfo where uId=@0", sId));

            string teacher = site.SignIn(tId).Get("/Initial/myHome.aspx").Body;
            // The role-2 user has no messages and is shown the linked student.
            figures(teacher, "bgMessage", "0", "bgCourse", "1", "bgFellow", "1");
            Assert.Contains("uMain.aspx?uId=" + sId + "'>h8_student的名字</a></li>", teacher);
            // The role-TeacherAssistant user sees the newest student with newstudent.gif, and the
            // empty newest-course text.
            string newest = site.SignIn(aId).Get("/Initial/myHome.aspx").Body;
            Assert.Contains("newstudent.gif", newest);
            Assert.Contains("uMain.aspx?uId=" + sId + "'>h8_student的名字</a></li>", newest);
            Assert.Contains("您暂无最新课程", newest);
        }
    }
}
