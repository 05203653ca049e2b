/*
 * Integration tests for messages, friend requests and groups, contacts, and bookmarks. Each test
 * signs in several users of one company and checks both what the owner can do and that the same
 * requests from another user change or show nothing. post loads a page and submits fields against
 * that fresh body. first pulls the ids a later request needs out of rendered HTML, failing the
 * test when the pattern is absent. A few tests call the data classes directly to check return
 * counts and group rules.
 */
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using studyBLL;
using studyDAT;
using Xunit;
using static Tests.Shared;

namespace Tests
{
    /// <summary>Messages, friends, contacts and bookmarks (issue 5).</summary>
    [Collection("site")]
    public class Issue5Tests
    {
        private readonly SiteFixture site;

        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own company.
        /// </summary>
        private readonly int company;

        public Issue5Tests(SiteFixture site)
        {
            this.site = site;
            company = DbHelper.Insert("insert into z_compayinfo (cName) values ('i5')");
        }

        private static Response post(Browser b, string path, params string[] fields)
        {
            // The page is fetched first and its body is given to Post, so each submit starts from
            // the form just rendered.
            return b.Post(path, b.Get(path).Body, F(fields));
        }

        private static string first(string pattern, string text)
        {
            Match m = Regex.Match(text, pattern);
            Assert.True(m.Success, pattern + " not in the page");
            // Only capture group 1 is returned, so every pattern passed in needs exactly that one
            // group.
            return m.Groups[1].Value;
        }

        [Fact]
        public void MessageGoesToTwoReceiversIsRepliedToAndDeleted()
        {
            int sender = site.AddUser("i5_msg_a", 1, company), r1 = site.AddUser("i5_msg_b", 1, company), r2 = site.AddUser("i5_msg_c", 1, company);
            Browser d = site.SignIn(site.AddUser("i5_msg_d", 1, company));
            // Making the receiver a friend of the sender puts it into the writer's friend picker.
            z_friend.addFriend(sender, 1, "i5_msg_a的名字", r1, "i5_msg_b的名字", "2024-01-01 08:00:00");
            Browser a = site.SignIn(sender), b = site.SignIn(r1), c = site.SignIn(r2);
            Assert.Contains("selFriend(" + r1 + ",'i5_msg_b的名字')", a.Get("/Message/mWriter.aspx").Body);

            Response sent = post(a, "/Message/mWriter.aspx", "txt_userids", r1 + "," + r2, "bgFriend", "i5_msg_b的名字,i5_msg_c的名字",
                "bgTitle", "i5周会", "bgContent", "明天开会", "bgSubmit", "发送");
            Assert.Contains("value=\"消息发送成功\"", sent.Body);
            // With no receiver ids, nothing is stored under that title.
            Response none = post(a, "/Message/mWriter.aspx", "txt_userids", "", "bgFriend", "", "bgTitle", "i5无人", "bgContent", "x", "bgSubmit", "发送");
            Assert.DoesNotContain("消息发送成功", none.Body);
            Assert.Equal(0, DbHelper.ScalarInt("select count(*) from z_message where mTitle='i5无人'"));

            string outbox = a.Get("/Message/mSendBox.aspx").Body;
            Assert.Contains("i5_msg_b的名字,i5_msg_c的名字", outbox);
            string inbox = b.Get("/Message/Default.aspx").Body;
            // Inbox links carry the message id with type=1; the sender's view of the same message
            // uses type=2.
            string mNo = first("mView.aspx\\?mId=(\\d+)&type=1'>i5周会", inbox);
            Assert.Contains("'>i5周会</a>", c.Get("/Message/Default.aspx").Body);

            string view = "/Message/mView.aspx?mId=" + mNo + "&type=1";
            Assert.Contains("明天开会", b.Get(view).Body);
            Assert.DoesNotContain("明天开会", d.Get(view).Body);   // neither its sender nor a receiver
            Assert.DoesNotContain("消息回复成功", post(d, view, "bgComments", "我也看到", "bgSubmit", "回复").Body);
            // The [em:3:] code is rendered as the matching expression image when the message is
            // viewed.
            Response replied = post(b, view, "bgComments", "收到 [em:3:]", "bgSubmit", "回复");
            Assert.Contains("value=\"消息回复成功\"", replied.Body);
            Assert.Contains("收到 <img src='../images/expression/3.gif'/>", a.Get("/Message/mView.aspx?mId=" + mNo + "&type=2").Body);
            Assert.Contains("value=\"消息回复成功\"", post(a, "/Message/mView.aspx?mId=" + mNo + "&type=2", "bgComments", "好的", "bgSubmit", "回复").Body);
            // d gets no view of the reply either.
            Assert.DoesNotContain("收到", d.Get(view).Body);

            // the receiver's inbox row goes; the sender's outbox entry goes; the other receiver keeps it
            string rId = first("<a href='Default.aspx\\?mId=(\\d+)'", inbox);
            // Neither another receiver can delete b's inbox row, nor can b delete the sender's
            // outbox entry.
            Assert.DoesNotContain("消息删除成功", c.Get("/Message/Default.aspx?mId=" + rId).Body);
            Assert.DoesNotContain("消息删除成功", b.Get("/Message/mSendBox.aspx?mId=" + mNo).Body);
            Assert.Contains("i5周会", b.Get("/Message/Default.aspx").Body);
            Assert.Contains("i5周会", a.Get("/Message/mSendBox.aspx").Body);
            Assert.Contains("value=\"消息删除成功\"", b.Get("/Message/Default.aspx?mId=" + rId).Body);
            Assert.DoesNotContain("i5周会", b.Get("/Message/Default.aspx").Body);
            Assert.Contains("value=\"消息删除成功\"", a.Get("/Message/mSendBox.aspx?mId=" + mNo).Body);
            Assert.DoesNotContain("i5周会", a.Get("/Message/mSendBox.aspx").Body);
            Assert.Contains("i5周会", c.Get("/Message/Default.aspx").Body);
        }

        [Fact]
        public void FriendsAreFoundAskedAcceptedOrRefusedGroupedAndDeleted()
        {
            int asker = site.AddUser("i5_fr_a", 1, company), yes = site.AddUser("i5_fr_b", 1, company), no = site.AddUser("i5_fr_c", 1, company);
            Browser a = site.SignIn(asker), b = site.SignIn(yes), c = site.SignIn(no);
            int amp = site.AddUser("i5_fr_d", 1, company);
            DbHelper.Execute("update z_userinfo set uRealName='i5 D&E', uMood='i5 好&坏' where uId=@0", amp);
            Browser d = site.SignIn(amp);
            // Searching by part of the real name and by the account both find the user, with its
            // ampersand encoded in title and text.
            foreach (string[] by in new[] { new[] { "D&E", "" }, new[] { "", "i5_fr_d" } })
                Assert.Contains("title='i5 D&amp;E' style='text-decoration: none;'><b> i5 D&amp;E</b>", post(a, "/Friend/Seek.aspx", "bgName", by[0], "bgAccount", by[1], "Button2", "查找").Body);
            // The request page shows the uName from the address, HTML-encoded.
            Assert.Contains("<a href='###'>i5 D&amp;E</a>", a.Get("/Friend/fAddFellow.aspx?uId=" + amp + "&uName=" + WebUtility.UrlEncode("i5 D&E")).Body);
            Assert.Contains("addFellow(" + yes + ",", post(a, "/Friend/Seek.aspx", "bgName", "i5_fr_b的", "bgAccount", "", "Button2", "查找").Body);
            Assert.Contains("addFellow(" + no + ",", post(a, "/Friend/Seek.aspx", "bgName", "", "bgAccount", "i5_fr_c", "Button2", "查找").Body);
            foreach (int u in new[] { yes, no })
            {
                // The uName in this address is only display text; the request goes to the uId.
                string path = "/Friend/fAddFellow.aspx?uId=" + u + "&uName=" + WebUtility.UrlEncode("名字" + u);
                Assert.Contains("<script>breset();</script>", post(a, path, "bgCont", "我是i5_fr_a", "bgSubmit", "发送请求").Body);
            }

            // setFellow's third argument is the request type (1 accept, 2 refuse, as used below);
            // the fourth is the request id.
            string iid = first("setFellow\\('[^']*'," + asker + ",1,(\\d+)\\)", b.Get("/Message/mFellowView.aspx").Body);
            // c cannot answer a request addressed to b, even with its id.
            Assert.DoesNotContain("<script>showPass();", post(c, "/Message/setFellow.aspx?uName=x&uId=" + asker + "&type=1&iid=" + iid, "Button1", "确定").Body);
            string accept = "/Message/setFellow.aspx?uName=" + WebUtility.UrlEncode("i5_fr_a的名字") + "&uId=" + asker + "&type=1&iid=" + iid;
            Assert.Contains("您同意将 i5_fr_a的名字", b.Get(accept).Body);
            Assert.Contains("<script>showPass();</script>", post(b, accept, "Button1", "确定").Body);
            Assert.Contains("暂无请求", b.Get("/Message/mFellowView.aspx").Body);
            iid = first("setFellow\\('[^']*'," + asker + ",2,(\\d+)\\)", c.Get("/Message/mFellowView.aspx").Body);
            post(c, "/Message/setFellow.aspx?uName=x&uId=" + asker + "&type=2&iid=" + iid, "Button1", "确定");
            string inbox = a.Get("/Message/Default.aspx").Body;
            Assert.Contains("i5_fr_b的名字已通过您的好友请求", inbox);
            Assert.Contains("i5_fr_c的名字拒绝了您的好友请求", inbox);
            // Accepting adds the asker to b's friends; refusing leaves c's list without the asker.
            Assert.Contains(">i5_fr_a的名字</a>", b.Get("/Friend/Default.aspx").Body);
            Assert.DoesNotContain("i5_fr_a的名字", c.Get("/Friend/Default.aspx").Body);

            // names and texts of other users are shown as written
            post(d, "/Friend/fAddFellow.aspx?uId=" + no + "&uName=x", "bgCont", "我是D&E", "bgSubmit", "发送请求");
            string asks = c.Get("/Message/mFellowView.aspx").Body;
            Assert.Contains("title='i5 D&amp;E'>i5 D&amp;E</a>", asks);
            Assert.Contains(">我是D&amp;E</div>", asks);
            accept = "/Message/setFellow.aspx?uName=" + WebUtility.UrlEncode("i5 D&E") + "&uId=" + amp + "&type=1&iid=" + first("setFellow\\('[^']*'," + amp + ",1,(\\d+)\\)", asks);
            Assert.Contains("您同意将 i5 D&amp;E 加入", c.Get(accept).Body);
            post(c, accept, "Button1", "确定");
            string friends = c.Get("/Friend/Default.aspx").Body;
            Assert.Contains("title='i5 D&amp;E'><img", friends);
            Assert.Contains("' >i5 D&amp;E</a></p><p style='padding-top: 2px;' title='i5 好&amp;坏'>i5 好&amp;坏</p>", friends);
            // The friend id is read from c's list so that d's property page can be checked.
            string dfId = first("onclick=\"uptateFellow\\((\\d+),'i5 D&amp;E',1\\)\"", friends);
            Assert.Contains(">i5 D&amp;E</span>", c.Get("/Friend/fProperty.aspx?fId=" + dfId + "&tid=1&uname=" + WebUtility.UrlEncode("i5 D&E")).Body);

            // groups: an empty name is refused; add, move the friend there, rename, delete
            Assert.Contains("分组名称不能为空", post(a, "/Friend/fType.aspx", "strType", "", "Button1", "增加").Body);
            // A new group's id is the second setUpdates argument.
            string ftId = first("setUpdates\\(\\d+,(\\d+)\\)", post(a, "/Friend/fType.aspx", "strType", "i5同学", "Button1", "增加").Body);
            string list = a.Get("/Friend/Default.aspx").Body;
            string fId = first("uptateFellow\\((\\d+),'i5_fr_b的名字',1\\)", list);
            // Deleting by friend id only works for the owner of that friend row.
            Assert.DoesNotContain("好友删除成功", c.Get("/Friend/Default.aspx?fId=" + fId).Body);   // not c's friend
            string prop = "/Friend/fProperty.aspx?fId=" + fId + "&tid=1&uname=x";
            Assert.Contains("<script>showPass();</script>", post(a, prop, "bgType", ftId, "bgSubmit", "确定").Body);
            Assert.DoesNotContain("<script>showPass();", post(c, prop, "bgType", "1", "bgSubmit", "确定").Body);
            Assert.Contains("i5_fr_b的名字", a.Get("/Friend/Default.aspx?ftId=" + ftId).Body);
            Assert.Contains("value='i5 老&amp;新' ", a.Get("/Friend/fType.aspx?type=1&strName=" + WebUtility.UrlEncode("i5 老&新") + "&strId=" + ftId).Body);
            // c's rename and delete of a's group are ignored, so the renamed group is still listed
            // below.
            c.Get("/Friend/fType.aspx?type=1&strName=x&strId=" + ftId);
            c.Get("/Friend/fType.aspx?type=2&strId=" + ftId);
            Assert.Contains("value='i5 老&amp;新' ", a.Get("/Friend/fType.aspx").Body);
            Assert.Contains(">i5 老&amp;新</a>", a.Get("/Friend/Default.aspx").Body);
            // Deleting the only custom group leaves the page with no groups; the friend's deletion
            // below then empties the list.
            Assert.Contains("暂无好友分组", a.Get("/Friend/fType.aspx?type=2&strId=" + ftId).Body);
            Assert.Contains("value=\"好友删除成功\"", a.Get("/Friend/Default.aspx?fId=" + fId).Body);
            Assert.Contains("该分组下暂无好友", a.Get("/Friend/Default.aspx").Body);
        }

        [Fact]
        public void ContactsAreGroupedAddedEditedPagedFoundViewedAndDeleted()
        {
            Browser b = site.SignIn(site.AddUser("i5_ct_a", 1, company));
            // A user with no contact group is redirected to create one first.
            Assert.Equal("/Contact/cType.aspx?n=1", b.Get("/Contact/cAddContact.aspx").Location);
            Assert.Contains("value=\"增加成功\"", post(b, "/Contact/cType.aspx", "strType", "同事", "Button1", "增加").Body);
            post(b, "/Contact/cType.aspx", "strType", "家人", "Button1", "增加");
            string types = b.Get("/Contact/cType.aspx").Body;
            // Tail of a group row; the capture is the group id, the second setUpdates argument.
            const string row = "' maxlength='8' /></td><td[^>]*><a href='javascript:setUpdates\\(\\d+,(\\d+)\\)";
            string work = first("value='同事" + row, types), home = first("value='家人" + row, types);
            Assert.Contains("value='老 同事' ", b.Get("/Contact/cType.aspx?type=1&strName=老 同事&strId=" + work).Body);
            int xId = site.AddUser("i5_ct_x", 1, company);
            Browser x = site.SignIn(xId);
            // x's rename and delete of b's groups are ignored; the family group stays.
            x.Get("/Contact/cType.aspx?type=1&strName=x&strId=" + work);
            x.Get("/Contact/cType.aspx?type=2&strId=" + home);
            Assert.Contains("value='家人'", b.Get("/Contact/cType.aspx").Body);

            // Eleven contacts are more than the first page holds; page index 1 is the second page.
            for (int i = 1; i <= 11; i++)
                Assert.Contains("value=\"增加成功\"", post(b, "/Contact/cAddContact.aspx", "bgName", "i5联系" + i, "bgType", work, "bgMobile", "1380" + i, "bgSubmit", "增加").Body);
            string page1 = b.Get("/Contact/Default.aspx").Body;
            Assert.Contains("<a href='Default.aspx?page=1&ctId=0'", page1);
            string page2 = b.Get("/Contact/Default.aspx?page=1&ctId=0").Body;
            Assert.Contains(">i5联系11</a>", page2);
            // The closing tag keeps this from matching the eleventh contact's name.
            Assert.DoesNotContain(">i5联系1</a>", page2);

            string cId = first("openView\\((\\d+)\\)' >i5联系1</a>", page1);
            Assert.Contains("value=\"修改\"", b.Get("/Contact/cAddContact.aspx?cId=" + cId).Body);
            Assert.Contains("value=\"修改成功\"", post(b, "/Contact/cAddContact.aspx?cId=" + cId, "bgName", "i5赵六", "bgType", home, "bgQQ", "12345", "bgSubmit", "修改").Body);
            Assert.Contains(">i5赵六</a>", b.Get("/Contact/Default.aspx?ctId=" + home).Body);
            Assert.Contains(">i5赵六</a></dd>", post(b, "/Contact/Default.aspx", "bgScerh", "赵六", "Button1", "搜索").Body);
            z_contact.addCType(xId, "i5x");
            // x tries to edit b's contact with a group of x's own, and x's view of it must not
            // show b's data.
            post(x, "/Contact/cAddContact.aspx?cId=" + cId, "bgName", "i5x改", "bgType", DbHelper.Scalar("select ctId from z_contactType where uId=@0", xId).ToString(), "bgSubmit", "修改");
            Assert.DoesNotContain("12345", x.Get("/Contact/cView.aspx?v=1&cId=" + cId).Body);
            Assert.Contains("未查到相符的联系人", post(b, "/Contact/Default.aspx", "bgScerh", "无此人", "Button1", "搜索").Body);
            post(b, "/Contact/cAddContact.aspx", "bgName", "i5O'Neil&Co", "bgType", work, "bgSubmit", "增加");
            // The quote and ampersand are encoded both in search results and in the paged list.
            Assert.Contains(">i5O&#39;Neil&amp;Co</a></dd>", post(b, "/Contact/Default.aspx", "bgScerh", "O'Neil", "Button1", "搜索").Body);
            Assert.Contains(">i5O&#39;Neil&amp;Co</a></td>", b.Get("/Contact/Default.aspx?page=1&ctId=0").Body);
            string view = b.Get("/Contact/cView.aspx?v=1&cId=" + cId).Body;
            Assert.Contains("类别： 家人", view);
            Assert.Contains("QQ：12345", view);
            // d=1 with cId deletes the contact and redraws the list without it.
            string deleted = b.Get("/Contact/Default.aspx?d=1&cId=" + cId).Body;
            Assert.Contains("value=\"删除成功\"", deleted);
            Assert.DoesNotContain("i5赵六", deleted);
        }

        [Fact]
        public void BookmarksAreAddedEditedListedByKindAndDeleted()
        {
            Browser b = site.SignIn(site.AddUser("i5_kp_a", 1, company));
            Assert.Contains("<script>showPass();</script>", post(b, "/keep/kAddWeb.aspx", "bgTitle", "i5新闻", "bgWeb", "http://news.example/", "DropDownList1", "0", "bgSubmit", "添加").Body);
            // An empty title is refused.
            Assert.DoesNotContain("<script>showPass();", post(b, "/keep/kAddWeb.aspx", "bgTitle", "", "bgWeb", "http://x.example/", "DropDownList1", "0", "bgSubmit", "添加").Body);
            string web = b.Get("/keep/Default.aspx?ktId=0").Body;
            Assert.Contains("<a href='http://news.example/' target='_blank'>i5新闻</a>", web);
            // Kind 2 is empty before the bookmark is moved there.
            Assert.Contains("该分类下暂无收藏", b.Get("/keep/Default.aspx?ktId=2").Body);

            string kId = first("updatekeep\\((\\d+)\\)", web);
            Assert.Contains("value=\"i5新闻\"", b.Get("/keep/kAddWeb.aspx?kId=" + kId).Body);
            // The edit changes title, address and kind. The bookmark is then listed only under
            // kind 2 with its ampersand encoded.
            post(b, "/keep/kAddWeb.aspx?kId=" + kId, "bgTitle", "i5音乐&歌", "bgWeb", "http://music.example/", "DropDownList1", "2", "bgSubmit", "修改");
            Browser x = site.SignIn(site.AddUser("i5_kp_x", 1, company));
            // x's edit, view and delete of b's bookmark all fail.
            post(x, "/keep/kAddWeb.aspx?kId=" + kId, "bgTitle", "i5x", "bgWeb", "http://x.example/", "DropDownList1", "2", "bgSubmit", "修改");
            Assert.DoesNotContain("i5音乐", x.Get("/keep/kAddWeb.aspx?kId=" + kId).Body);
            Assert.DoesNotContain("删除成功", x.Get("/keep/Default.aspx?ktId=2&kId=" + kId).Body);
            Assert.Contains(">i5音乐&amp;歌</a>", b.Get("/keep/Default.aspx?ktId=2").Body);
            Assert.Contains("value=\"删除成功\"", b.Get("/keep/Default.aspx?ktId=2&kId=" + kId).Body);
            Assert.Contains("该分类下暂无收藏", b.Get("/keep/Default.aspx?ktId=2").Body);
        }

        [Fact]
        public void ThePublicFriendGroupIsEveryonesAndTakesBackTheFriendsOfADeletedGroup()
        {
            int a = site.AddUser("i5_grp_a", 1, company), b = site.AddUser("i5_grp_b", 1, company);
            // The first addFriend returns 2; the same pair again returns 0.
            Assert.Equal(2, z_friend.addFriend(a, 1, "A", b, "B", "2024-01-01 08:00:00"));
            Assert.Equal(0, z_friend.addFriend(a, 1, "A", b, "B", "2024-01-01 08:00:00"));   // friends once only
            z_friend.addFriendType(a, "i5组");
            int ftId = DbHelper.ScalarInt("select ftId from z_friendType where uId=@0", a);
            int fId = DbHelper.ScalarInt("select fId from z_friend where uId=@0", a);
            // The friend is moved into the new group so that deleting the group can be checked.
            z_friend.updateByFid(fId, ftId, a);

            // Group lists include the shared public group with id 1; the NoPublic variant leaves
            // it out.
            Assert.Equal(2, z_friend.getFriendType(a).Tables[0].Rows.Count);
            Assert.Equal(1, z_friend.getFriendTypeNoPublic(a).Tables[0].Rows.Count);
            Assert.Equal("1", z_friend.getFriendType(b).Tables[0].Rows[0]["ftId"].ToString());
            // b can neither delete nor rename a's group; both calls return 0.
            Assert.Equal(0, z_friend.deleteFriendType(ftId, b) + z_friend.updateFriendType(ftId, "x", b));   // not b's group
            z_friend.deleteFriendType(ftId, a);
            // Deleting a group moves its friends back to the public group 1.
            Assert.Equal(1, DbHelper.ScalarInt("select ftId from z_friend where fId=@0", fId));
            // Not even a can delete or rename the public group, and b still has it.
            Assert.Equal(0, z_friend.deleteFriendType(1, a) + z_friend.updateFriendType(1, "x", a));
            Assert.Equal(1, z_friend.getFriendType(b).Tables[0].Rows.Count);
        }

        [Fact]
        public void ContactGroupsCarryTheirContactsAndOnlyTheOwnerDeletesOne()
        {
            int a = site.AddUser("i5_cg_a", 1, company), other = site.AddUser("i5_cg_b", 1, company);
            z_contact.addCType(a, "i5旧");
            int ctId = DbHelper.ScalarInt("select ctId from z_contactType where uId=@0", a);
            z_contact.addContact(ctId, "i5旧", a, "i5甲", "", "", "", "", "", "", "", "");
            int cId = DbHelper.ScalarInt("select cId from z_contact where uId=@0", a);

            z_contact.updateCType(ctId, "i5新", a);
            // The contact's group name follows the renamed group.
            Assert.Equal("i5新", z_contact.getContactById(cId, a).Tables[0].Rows[0]["ctName"]);
            // Another user's delete removes nothing and returns 0.
            Assert.Equal(0, z_contact.daleteContact(cId, other, "cId"));
            z_contact.deleteCType(ctId, a);
            // Deleting the group also removes its contacts.
            Assert.Equal(0, z_contact.getContactById(cId, a).Tables[0].Rows.Count);
        }
    }
}
