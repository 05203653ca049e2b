/*
 * Sends a friend invitation to the user named by uId and uName in the query string. Page_Load
 * shows that name HTML-encoded, and the submit handler reads the same two values again because
 * they stay on the posted page's URL. It then sends the message with the current time.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using studyBLL;
using studyBLL.command;

namespace study.Friend
{
    public partial class fAddFellow : studyBLL.command.pageWeb
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["uId"] != null)
            {
                int FId = int.Parse(util.getRequestValue("uId"));
                string fname = HttpUtility.UrlDecode(Request.QueryString["uName"].ToString());
                bgMsg.Text = "<a href='###'>" + HttpUtility.HtmlEncode(fname) + "</a>";
            }
        }

        protected void bgSubmit_Click(object sender, EventArgs e)
        {
            int FId = int.Parse(util.getRequestValue("uId"));
            string fname = HttpUtility.UrlDecode(Request.QueryString["uName"].ToString());
            string cont = bgCont.Text.ToString();
            // An empty message sends nothing and shows no feedback; after a send, the client
            // breset function runs.
            if (!string.IsNullOrEmpty(cont))
            {
                string dateTime = DateTime.Now.ToString();
                z_friend.sendFriendInvite(UId, UserRealName, FId, fname, cont, dateTime);
                Page.ClientScript.RegisterStartupScript(GetType(), "", "<script>breset();</script>");
            }
        }
    }
}
