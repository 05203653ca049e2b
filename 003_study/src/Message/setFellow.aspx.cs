/*
 * Confirmation page for answering a friend invitation. On first view it shows an accept question
 * when type is 1 and a reject question otherwise, using the encoded uName. On confirm,
 * Button1_Click checks that invitation iid from user uId belongs to the current user. It then adds
 * the friend only when accepting, sends the inviter a message and deletes the invitation in both
 * cases, and registers the showPass script.
 */
namespace study.Message {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using studyBLL.command;

    public partial class setFellow : pageWeb {

        protected void Page_Load(object sender, EventArgs e) {
            if (!IsPostBack) {
                if (Request.QueryString["uName"] != null) {
                    int type = int.Parse(util.getRequestValue("type"));
                    string uName = util.UrlDecode(util.getRequestValue("uName"));
                    if (type == 1) {
                        this.msg.InnerHtml="您同意将 "+HttpUtility.HtmlEncode(uName)+" 加入成为您的好友。<br/>是否确定？";
                    } else {
                        this.msg.InnerHtml = "您拒绝将 " + HttpUtility.HtmlEncode(uName) + " 成为您的好友。<br/>是否确定？";
                    }
                }
            }
        }

        protected void Button1_Click(object sender, EventArgs e) {

            int type = int.Parse(util.getRequestValue("type"));
            int uId = int.Parse(util.getRequestValue("uId"));
            string uName = util.getRequestValue("uName");
            int iid = int.Parse(util.getRequestValue("iid"));
            // Returns silently unless the pair matches a row of the current user's invitations,
            // for example iid=12 with uId=5 needs a row with both values.
            if (studyBLL.z_friend.getFriendInviteInfo(UId).Tables[0].Select("iId=" + iid + " and uId=" + uId).Length == 0) return;

            // Both branches share one timestamp and one new message id.
            string dt = DateTime.Now.ToString();
            string mId = Guid.NewGuid().ToString();

            if (type == 1) {
                // When accepting, the order is to add the friend, delete the invitation and then
                // send the message; when rejecting, the message is sent before the invitation is
                // deleted.
                studyBLL.z_friend.addFriend(UId, 1, UserRealName, uId, uName, dt);
                studyBLL.z_friend.deleteFriendInviteInfo(iid);

                string title = UserRealName + "已通过您的好友请求";
                string context = "您好，" + title + "，您俩已正式成为好友！祝贺，您可以分享好友的点滴生活啦！";
                studyBLL.z_message.insertMymessage(mId, UserCompanyId, UId,
                    UserRealName, title, context, uId.ToString(), uName, 1, dt);

                ClientScript.RegisterStartupScript(GetType(), "",
                    "<script>showPass();</script>");

            } else {
                string title = UserRealName + "拒绝了您的好友请求";
                string context = "您好，" + title + "，看来，" + UserRealName + "对您还不了解。没关系，您可以将好友附加信息写详细些，再次提交请求！";
                studyBLL.z_message.insertMymessage(mId, UserCompanyId, UId,
                    UserRealName, title, context, uId.ToString(), uName, 1, dt);

                studyBLL.z_friend.deleteFriendInviteInfo(iid);

                ClientScript.RegisterStartupScript(GetType(), "",
                    "<script>showPass();</script>");
            }
        }
    }
}
