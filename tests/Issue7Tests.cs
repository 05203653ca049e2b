/*
 * End-to-end xUnit tests that drive the site's notice, training plan, requirement, shared file and
 * vote pages through signed-in Browser sessions, then check both the returned HTML and the
 * database rows behind it. Each test makes its own company and users through the shared
 * SiteFixture, so rows can be found again by company id and the tests do not read each other's
 * data. Most form submissions go through post, which loads a page and then posts to it, and their
 * outcome is read from the hidden bgMsgs field with msg. Throughout, titles and names containing
 * an ampersand must come back HTML-encoded, and users of other roles or other companies must get
 * no effect.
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
using static Tests.Shared;

namespace Tests
{
    /// <summary>Notices, training plans, requirements, shared files and votes, through the pages.</summary>
    [Collection("site")]
    public class Issue7Tests
    {
        /// <summary>
        /// Fixture handed in by xUnit for the "site" collection; it adds users, signs them in and
        /// gives the site's directory.
        /// </summary>
        private readonly SiteFixture site;

        public Issue7Tests(SiteFixture site)
        {
            this.site = site;
        }

        private int company(string name)
        {
            // The value DbHelper.Insert returns is used as the company id, both for AddUser and
            // for the cId filters in later queries.
            return DbHelper.Insert("insert into z_compayinfo (cName) values (@0)", name);
        }

        private static Response post(Browser b, string path, params string[] kv)
        {
            // The page is fetched first and its body is passed to Post along with the fields, so
            // each submission is built from the form as the site renders it at that moment; kv
            // alternates names and values, as in "nTitle", "放假通知".
            return b.Post(path, b.Get(path).Body, F(kv));
        }

        private static void msg(string expected, Response r)
        {
            // With null, the hidden input must close right after its type attribute, which means
            // no value and no message was set; otherwise it must carry exactly the expected text,
            // so msg("增加成功", r) looks for value="增加成功".
            Assert.Contains("id=\"bgMsgs\" type=\"hidden\"" + (expected == null ? " />" : " value=\"" + expected + "\""), r.Body);
        }

        [Fact]
        public void AdministratorPublishesEditsAndDeletesANoticeThatEveryoneReads()
        {
            int c = company("i7_notify");
            Browser admin = site.SignIn(site.AddUser("i7_n_admin", 3, c)), student = site.SignIn(site.AddUser("i7_n_student", 1, c));
            // An empty title must be refused without any message, before the valid notice on the
            // next line is added.
            msg(null, post(admin, "/Notify/nNotify.aspx", "nTitle", "", "FCKeditor1", "<p>正文</p>", "submit", "增加"));
            msg("增加成功", post(admin, "/Notify/nNotify.aspx", "nTitle", "放假通知", "FCKeditor1", "<p>国庆放假</p>", "submit", "增加"));
            // The company is new and holds only this notice, so the scalar query finds it.
            int nId = DbHelper.ScalarInt("select nId from z_notify where cId=@0", c);

            string edit = "/Notify/nNotify.aspx?nid=" + nId;
            Assert.Contains("value=\"放假通知\"", admin.Get(edit).Body);
            // An empty body on edit is likewise expected to leave no message.
            msg(null, post(admin, edit, "nTitle", "放假通知（改）", "FCKeditor1", "", "submit", "修改"));
            msg("修改成功", post(admin, edit, "nTitle", "放假通知（改）", "FCKeditor1", "<p>七天</p>", "submit", "修改"));

            string list = student.Get("/Notify/nNotifyMana.aspx").Body;
            Assert.Contains("放假通知（改）", list);
            // A role-1 user's list must offer no delete links.
            Assert.DoesNotContain("onclick='deleteRec(", list);
            Assert.Contains("<p>七天</p>", student.Get("/Notify/nShowNotify.aspx?nId=" + nId).Body);
            // The delete request answers with the plain text True on success; a role-1 user must
            // not get it, and neither must a role-3 user of another company on the next line.
            Assert.NotEqual("True", student.Get("/Notify/nNotifyMana.aspx?type=del&uId=" + nId).Body);
            Assert.NotEqual("True", site.SignIn(site.AddUser("i7_n_other", 3, company("i7_notify_other"))).Get("/Notify/nNotifyMana.aspx?type=del&uId=" + nId).Body);
            Assert.Equal("True", admin.Get("/Notify/nNotifyMana.aspx?type=del&uId=" + nId).Body);
            // Once the only notice is deleted, the list shows its empty text.
            Assert.Contains("暂无通知公告", student.Get("/Notify/nNotifyMana.aspx").Body);
            // Eleven older notices are inserted, dated one to eleven days back and each with an
            // ampersand in its title; the oldest, 旧&通知11, is expected on the page asked for with
            // page=1, encoded as &amp;.
            for (int i = 1; i <= 11; i++)
                DbHelper.Insert("insert into z_notify (cId, nTitle, nDateTime) values (@0, @1, @2)", c, "旧&通知" + i, DateTime.Now.AddDays(-i));
            Assert.Contains("旧&amp;通知11", student.Get("/Notify/nNotifyMana.aspx?page=1").Body);
        }

        [Fact]
        public void TrainingPlanIsAddedEditedSearchedReviewedAndDeleted()
        {
            int c = company("i7_plan");
            int teacher = site.AddUser("i7_p_teacher", 2, c);
            Browser admin = site.SignIn(site.AddUser("i7_p_admin", 3, c)), student = site.SignIn(site.AddUser("i7_p_student", 1, c));
            // The add form must list the role-2 user as a checkbox whose value is the user id,
            // labelled with the name the fixture gives, which is the user name followed by 的名字.
            Assert.Contains("value=" + teacher + " name='bgCheck' />i7_p_teacher的名字", admin.Get("/Program/add_plan.aspx").Body);
            // Name/value pairs for the plan form, kept in one array so the edit below can reuse
            // it; index 1 holds the course name and the last element the submit button's text.
            string[] plan = { "bgCName", "销售培训", "bgType", "1", "bgFriend", "i7_p_teacher的名字", "txt_userids", teacher.ToString(), "bgJoin", "20",
                "bgCost", "500", "bgStart", "2030-01-01", "bgEnd", "2030-01-31", "bgGoal", "提高业绩", "bgComment", "课程安排", "bgSubmit", "增加" };
            msg("增加成功", post(admin, "/Program/add_plan.aspx", plan));
            int pId = DbHelper.ScalarInt("select pId from z_plan where cId=@0", c);

            string edit = "/Program/add_plan.aspx?pId=" + pId;
            string form = admin.Get(edit).Body;
            Assert.Contains("value=\"销售培训\"", form);
            Assert.Contains("value=\"2030-01-31\"", form);
            // The new name carries an ampersand so the lists below can check its encoding, and the
            // submit text switches to 修改 for the edit.
            plan[1] = "销售培训二期(A&B)"; plan[plan.Length - 1] = "修改";
            msg("修改成功", post(admin, edit, plan));
            Assert.Contains("销售培训二期(A&amp;B)", admin.Get("/Program/manPlan.aspx").Body);
            // Posting with __EVENTTARGET set to Button1 runs the search; 二期 matches the edited
            // name, while 三期 on the next line matches nothing and yields the empty-data text.
            Assert.Contains("销售培训二期", post(admin, "/Program/manPlan.aspx", "bgName", "二期", "__EVENTTARGET", "Button1").Body);
            Assert.Contains("没有找到可用的数据", post(admin, "/Program/manPlan.aspx", "bgName", "三期", "__EVENTTARGET", "Button1").Body);

            string mark = admin.Get("/Program/markPlan.aspx").Body;
            // The review page links each plan awaiting review through veiwMarkPlan(pId,1).
            Assert.Contains("veiwMarkPlan(" + pId + ",1)", mark);
            Assert.Contains("销售培训二期(A&amp;B)</dd>", mark);
            // A role-1 user's review attempt must leave no message; the role-3 user's Radio2
            // review with a reason then succeeds.
            msg(null, post(student, "/Program/veiwPlan.aspx?pid=" + pId + "&type=1", "bgState", "Radio1", "bgComment", "好", "__EVENTTARGET", "Button1"));
            msg("审核成功", post(admin, "/Program/veiwPlan.aspx?pid=" + pId + "&type=1", "bgState", "Radio2", "bgComment", "费用太高", "__EVENTTARGET", "Button1"));
            string view = admin.Get("/Program/veiwPlan.aspx?pid=" + pId + "&type=0").Body;
            Assert.Contains("费用太高", view);
            Assert.Contains("i7_p_teacher的名字", view);
            Assert.Contains(">销售培训二期(A&amp;B)<", view);
            // After the Radio2 review the management list shows the plan as 不通过.
            Assert.Contains("不通过", admin.Get("/Program/manPlan.aspx").Body);
            // A role-2 user of the same company searching for 三期 must also get the empty-data
            // text.
            Assert.Contains("没有找到可用的数据", post(site.SignIn(teacher), "/Program/manPlan.aspx", "bgName", "三期", "__EVENTTARGET", "Button1").Body);
            // A user of another company must not see the plan at all.
            Assert.DoesNotContain("销售培训二期", site.SignIn(site.AddUser("i7_p_other", 2, company("i7_plan_other"))).Get("/Program/manPlan.aspx").Body);
            // Once reviewed, the plan no longer appears among those awaiting review.
            Assert.DoesNotContain("veiwMarkPlan(" + pId + ",1)", admin.Get("/Program/markPlan.aspx").Body);

            // Deleting by pId in the query string: a role-1 user gets no message, the role-3 user
            // gets 删除成功 and the list is then empty.
            msg(null, student.Get("/Program/manPlan.aspx?pId=" + pId));
            msg("删除成功", admin.Get("/Program/manPlan.aspx?pId=" + pId));
            Assert.Contains("没有找到可用的数据", admin.Get("/Program/manPlan.aspx").Body);
        }

        [Fact]
        public void RequirementIsAddedEditedSearchedReviewedAndDeleted()
        {
            int c = company("i7_require");
            // The role-1 author's name holds an ampersand so the lists can be checked for its
            // encoding; a second role-1 user of the same company is used to try editing and
            // deleting someone else's requirement.
            Browser admin = site.SignIn(site.AddUser("i7_r_admin", 3, c)), student = site.SignIn(site.AddUser("i7_r_stu&dent", 1, c)), other = site.SignIn(site.AddUser("i7_r_other", 1, c));
            // An empty content field must be refused without a message.
            msg(null, post(student, "/Require/addRequire.aspx", "bgCName", "Excel培训", "bgContext", "", "bgSubmit", "增加"));
            msg("增加成功", post(student, "/Require/addRequire.aspx", "bgCName", "Excel培训", "bgContext", "透视表", "bgSubmit", "增加"));
            // Only the one valid requirement exists for this company.
            int rId = DbHelper.ScalarInt("select rId from z_require where cId=@0", c);

            string edit = "/Require/addRequire.aspx?rId=" + rId;
            // A role-1 user who did not write the requirement must not be able to edit it, while
            // the role-3 user on the next line can.
            msg(null, post(other, edit, "bgCName", "Word培训", "bgContext", "排版", "bgSubmit", "修改"));
            msg("修改成功", post(admin, edit, "bgCName", "Excel高级培训(A&B)", "bgContext", "透视表和宏", "bgSubmit", "修改"));
            string mine = student.Get("/Require/manRequire.aspx").Body;
            Assert.Contains("Excel高级培训(A&amp;B)</dd>", mine);
            // The author's name is shown as a link, encoded.
            Assert.Contains("i7_r_stu&amp;dent的名字</a>", mine);
            Assert.Contains("Excel高级培训", post(admin, "/Require/manRequire.aspx", "bgName", "高级", "__EVENTTARGET", "Button1").Body);
            // The review list is searched by name, and its entry links through
            // veiwRequireExam(rId,1).
            string exam = post(admin, "/Require/examRequire.aspx", "bgName", "Excel", "__EVENTTARGET", "Button1").Body;
            Assert.Contains("veiwRequireExam(" + rId + ",1)", exam);
            Assert.Contains("Excel高级培训(A&amp;B)</dd>", exam);
            Assert.Contains("i7_r_stu&amp;dent的名字</a>", exam);
            Assert.Contains(">Excel高级培训(A&amp;B)<", admin.Get("/Require/veiwRequireMark.aspx?rid=" + rId + "&type=1").Body);
            // A role-1 user's review must leave no message.
            msg(null, post(student, "/Require/veiwRequireMark.aspx?rid=" + rId + "&type=1", "bgState", "Radio1", "bgComment", "好", "__EVENTTARGET", "Button1"));

            // The role-3 user approves with Radio1; the author then sees the comment, the 已通过
            // state, and the requirement leaves the review list.
            msg("审核成功", post(admin, "/Require/veiwRequireMark.aspx?rid=" + rId + "&type=1", "bgState", "Radio1", "bgComment", "同意", "__EVENTTARGET", "Button1"));
            Assert.Contains("同意", student.Get("/Require/veiwRequireMark.aspx?rid=" + rId + "&type=0").Body);
            Assert.Contains("已通过", student.Get("/Require/manRequire.aspx").Body);
            Assert.Contains("没有找到可用的数据", admin.Get("/Require/examRequire.aspx").Body);

            // Delete by rId: the other role-1 user gets no message, the role-3 user gets 删除成功.
            msg(null, other.Get("/Require/manRequire.aspx?rId=" + rId));
            msg("删除成功", admin.Get("/Require/manRequire.aspx?rId=" + rId));
            Assert.Contains("没有找到可用的数据", admin.Get("/Require/manRequire.aspx").Body);
        }

        private static Response upload(Browser b, string name, byte[] file, string fileName = "share.txt")
        {
            // The file goes in the multipart field bgImg2 as (file name, bytes); the name defaults
            // to share.txt.
            var files = new Dictionary<string, Tuple<string, byte[]>> { { "bgImg2", Tuple.Create(fileName, file) } };
            // The page is loaded first and its body is passed along with the name and submit
            // fields, as in post.
            return b.Post("/Share/sCreateShare.aspx", b.Get("/Share/sCreateShare.aspx").Body, F("bgName", name, "bgSubmit", "上传"), files);
        }

        [Fact]
        public void SharedFileIsUploadedListedSearchedDownloadedAndDeletedWithItsFile()
        {
            int c = company("i7_share");
            Browser admin = site.SignIn(site.AddUser("i7_s_admin", 3, c)), student = site.SignIn(site.AddUser("i7_s_student", 1, c));
            byte[] content = Encoding.UTF8.GetBytes("共享资料的内容");
            // Results of an upload come back as a JavaScript alert in the page, not through
            // bgMsgs.
            Assert.Contains("alert('资料名称不能为空')", upload(admin, "", content).Body);
            Assert.Contains("alert('上传成功')", upload(admin, "员工手册(A&B)", content).Body);
            // A role-1 user's upload must not succeed.
            Assert.DoesNotContain("上传成功", upload(student, "学生资料", content).Body);
            int sId = DbHelper.ScalarInt("select sId from z_share where cId=@0", c);

            Assert.Contains("员工手册(A&amp;B)", student.Get("/Share/Default.aspx").Body);
            Assert.Contains("员工手册", post(student, "/Share/Default.aspx", "bgText", "手", "__EVENTTARGET", "Button1").Body);
            // The download is triggered by posting the image button's click coordinates and must
            // answer 302 Found; the Location then serves the uploaded bytes unchanged, and the
            // download counter becomes 1.
            Response down = post(student, "/Share/sDown.aspx?sId=" + sId, "ImageButton1.x", "3", "ImageButton1.y", "3");
            Assert.Equal(HttpStatusCode.Found, down.StatusCode);
            Assert.Equal("共享资料的内容", student.Get(down.Location).Body);
            Assert.Equal(1, DbHelper.ScalarInt("select sCount from z_share where sId=@0", sId));

            // The redirect target is a path under the site root, so trimming its leading slash and
            // joining it to SiteDir gives the file on disk.
            string file = Path.Combine(SiteFixture.SiteDir, down.Location.TrimStart('/'));
            // A role-1 user's delete request leaves no message and the file stays on disk; the
            // role-3 user's delete removes both the row and the file.
            msg(null, student.Get("/Share/Default.aspx?sId=" + sId));
            Assert.True(File.Exists(file));
            msg("删除成功", admin.Get("/Share/Default.aspx?sId=" + sId));
            Assert.False(File.Exists(file));
            Assert.Contains("学校暂无资料共享", student.Get("/Share/Default.aspx").Body);
            // One file name without an extension and one ending in .aspx are uploaded; neither
            // stored URL may end in .aspx, and each must serve the raw bytes back.
            foreach (string name in new[] { "README", "page.aspx" })
            {
                Assert.Contains("alert('上传成功')", upload(admin, name, content, name).Body);
                string url = DbHelper.Scalar("select sUrl from z_share where sTitle=@0", name).ToString();
                Assert.False(url.EndsWith(".aspx"), url);
                Assert.Equal("共享资料的内容", student.Get(url).Body);
            }
        }

        [Fact]
        public void SharesRefuseFilesOverThreeMegabytesAndStayInTheirCompany()
        {
            int c = company("i7_share_rules");
            Browser admin = site.SignIn(site.AddUser("i7_sr_admin", 3, c)), other = site.SignIn(site.AddUser("i7_sr_other", 3, company("i7_share_other")));
            // 3 * 1024 * 1024 + 1 = 3145729 bytes is one byte over the limit and is refused, as is
            // 5 MB, while exactly 3145728 bytes is accepted; so only one row is stored for the
            // company.
            Assert.Contains("alert('上传的资料不能大于3M')", upload(admin, "太大", new byte[3 * 1024 * 1024 + 1]).Body);
            Assert.Contains("alert('上传的资料不能大于3M')", upload(admin, "5M", new byte[5 * 1024 * 1024]).Body);
            Assert.Contains("alert('上传成功')", upload(admin, "正好3M", new byte[3 * 1024 * 1024]).Body);
            Assert.Equal(1, DbHelper.ScalarInt("select count(*) from z_share where cId=@0", c));
            int sId = DbHelper.ScalarInt("select sId from z_share where cId=@0", c);

            // A role-3 user of another company must not see the file, and its download post gets
            // 200 OK instead of the redirect.
            Assert.DoesNotContain("正好3M", other.Get("/Share/Default.aspx").Body);
            Assert.Equal(HttpStatusCode.OK, post(other, "/Share/sDown.aspx?sId=" + sId, "ImageButton1.x", "3", "ImageButton1.y", "3").StatusCode);
            // That user's delete leaves no message and the counter stays 0, and the owner still
            // lists the file before deleting it.
            msg(null, other.Get("/Share/Default.aspx?sId=" + sId));
            Assert.Equal(0, DbHelper.ScalarInt("select sCount from z_share where sId=@0", sId));
            Assert.Contains("正好3M", admin.Get("/Share/Default.aspx").Body);
            msg("删除成功", admin.Get("/Share/Default.aspx?sId=" + sId));
        }

        private static int addVote(Browser b, int companyId, string topic, string type, string end, params string[] answers)
        {
            // Every vote gets the same intro with an ampersand; the answers are added after the
            // fixed fields as answer1, answer2, and so on.
            var kv = new List<string> { "topic", topic, "intro", "说明(A&B)", "type", type, "bgEnd", end, "bgSubmit", "发表" };
            for (int i = 0; i < answers.Length; i++) kv.AddRange(new[] { "answer" + (i + 1), answers[i] });
            msg("发表成功", post(b, "/Vote/vAdd_Vote.aspx", kv.ToArray()));
            // The new vote is found by company and title, so each title must be unique within a
            // test's company.
            return DbHelper.ScalarInt("select vId from z_Vote where cId=@0 and vTitle=@1", companyId, topic);
        }

        private static int[] answers(int vId)
        {
            // Answer ids are read in ascending sId order so tests can pick them by index.
            var t = DbHelper.Table("select sId from z_Vote_sub where vId=@0 order by sId", vId);
            int[] ids = new int[t.Rows.Count];
            for (int i = 0; i < ids.Length; i++) ids[i] = Convert.ToInt32(t.Rows[i][0]);
            return ids;
        }

        [Fact]
        public void VoteIsCreatedListedVotedOnceAndDeleted()
        {
            int c = company("i7_vote");
            // The author's name holds an ampersand to check its encoding in the list.
            Browser admin = site.SignIn(site.AddUser("i7_v_admin&co", 3, c)), student = site.SignIn(site.AddUser("i7_v_student", 1, c));
            int vId = addVote(admin, c, "年会地点(A&B)", "1", "2099-01-01", "海边", "山&海", "城里");
            int[] s = answers(vId);
            Assert.Equal(3, s.Length);
            string list = student.Get("/Vote/Default.aspx").Body;
            Assert.Contains("vShow.aspx?vId=" + vId + "'>年会地点(A&amp;B)</a>", list);
            Assert.Contains("i7_v_admin&amp;co的名字", list);

            string show = "/Vote/vShow.aspx?vId=" + vId, page = student.Get(show).Body;
            // A single-choice vote (type 1) shows radio buttons whose values are the answer ids.
            Assert.Contains("type='radio' value='" + s[1] + "'", page);
            Assert.Contains(">年会地点(A&amp;B)<", page);
            Assert.Contains(">说明(A&amp;B)<", page);
            Assert.Contains(">山&amp;海</div>", page);
            // The first vote succeeds; the same user's second vote gets no message, so each user
            // votes once; another user can still vote.
            msg("投票成功", post(student, show, "bgIds", s[1].ToString(), "Button1", "投票"));
            msg(null, post(student, show, "bgIds", s[0].ToString(), "Button1", "投票"));
            msg("投票成功", post(admin, show, "bgIds", s[2].ToString(), "Button1", "投票"));
            // Two votes were cast, one each for s[1] and s[2], so s[0] shows 0 票 ( 0% ) and the
            // others 1 of 2, which is 50%; bgIsSub set to 1 marks that this user has voted, and
            // the list counts 2 次.
            string counts = student.Get(show).Body;
            Assert.Contains("0 票 ( 0% )", counts);
            Assert.Contains("1 票 ( 50% )", counts);
            Assert.Contains("id=\"bgIsSub\" type=\"hidden\" value=\"1\"", counts);
            Assert.Contains("2 次", student.Get("/Vote/Default.aspx").Body);

            // The empty fourth answer must not be stored, leaving three answers; type 2 shows
            // checkboxes.
            int multi = addVote(admin, c, "周末活动", "2", "2099-01-01", "爬山", "电影", "游泳", "");
            int[] m = answers(multi);
            Assert.Equal(3, m.Length);
            string showMulti = "/Vote/vShow.aspx?vId=" + multi;
            Assert.Contains("type='checkbox'", student.Get(showMulti).Body);
            // Several choices are sent as ids joined by commas; each chosen answer then shows 1 票
            // ( 50% ).
            msg("投票成功", post(student, showMulti, "bgIds", m[0] + "," + m[2], "Button1", "投票"));
            Assert.Contains("1 票 ( 50% )", student.Get(showMulti).Body);
            Assert.Contains("周末活动", post(student, "/Vote/Default.aspx", "bgText", "周末", "__EVENTTARGET", "Button1").Body);

            // A role-1 user's delete leaves no message; the role-3 user's delete removes the vote
            // from the list and drops its rows from z_Vote_user.
            msg(null, student.Get("/Vote/Default.aspx?vId=" + multi));
            msg("删除成功", admin.Get("/Vote/Default.aspx?vId=" + multi));
            Assert.DoesNotContain("周末活动", student.Get("/Vote/Default.aspx").Body);
            Assert.Equal(0, DbHelper.ScalarInt("select count(*) from z_Vote_user where vId=@0", multi));
        }

        [Fact]
        public void VotePastItsEndTimeCanNoLongerBeVoted()
        {
            int c = company("i7_vote_end");
            Browser admin = site.SignIn(site.AddUser("i7_ve_admin", 3, c));
            // The end time is already past, so the page must say the vote has ended and render its
            // controls disabled.
            int vId = addVote(admin, c, "过期投票", "1", "2020-01-01", "甲", "乙");
            string show = "/Vote/vShow.aspx?vId=" + vId;
            string page = admin.Get(show).Body;
            Assert.Contains("投票已结束", page);
            Assert.Contains("disabled=\"disabled\"", page);
            // A post sent anyway gets no message and records no vote for that user; getMyVote_User
            // returns 0.
            msg(null, admin.Post(show, page, F("bgIds", answers(vId)[0].ToString(), "Button1", "投票")));
            Assert.Equal(0, z_Vote.getMyVote_User(vId, DbHelper.ScalarInt("select uId from z_userinfo where uName='i7_ve_admin'")));
        }

        [Fact]
        public void ReviewAndNoticePagesAreForTheirRolesOnly()
        {
            int c = company("i7_roles");
            Browser student = site.SignIn(site.AddUser("i7_ro_student", 1, c));
            // A role-1 user is redirected to the home page from the notice publishing, plan review
            // and requirement review pages, and the notice list offers no 发布通告 link.
            Assert.Equal("/Initial/myHome.aspx", student.Get("/Notify/nNotify.aspx").Location);
            Assert.Equal("/Initial/myHome.aspx", student.Get("/Program/markPlan.aspx").Location);
            Assert.Equal("/Initial/myHome.aspx", student.Get("/Require/examRequire.aspx").Location);
            Assert.DoesNotContain("发布通告", student.Get("/Notify/nNotifyMana.aspx").Body);
        }
    }
}
