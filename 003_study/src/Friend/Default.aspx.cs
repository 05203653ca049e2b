/*
 * Renders the current user's friend list, filtered by friend group and split into pages. On the
 * first request Page_Load reads the ftId, page and fId query values, deletes the friend named by
 * fId if given, and then calls loginUrl. loginUrl builds the group tab bar into strHead and then
 * calls getFriend. getFriend fills strText with one card per friend and shows the pager when
 * needed. The public strHead and strText fields carry the generated HTML out to the page markup.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Text;
using studyBLL;
using studyBLL.command;
using studyWeb.Control;
namespace study.Friend
{
    public partial class Default : studyBLL.command.pageWeb
    {
        /// <summary>
        /// Page number from the page query value; stays 0 when that value is absent.
        /// </summary>
        private int pageIndex = 0;
        /// <summary>
        /// Twelve friend cards per page; the same value goes to the data query and to the pager.
        /// </summary>
        private int pageSize = 12;
        /// <summary>
        /// Filled by reference in getFriendInfo, then compared with pageSize in getFriend to decide
        /// whether to show the pager.
        /// </summary>
        private int rows = 0;
        public string strHead = "";
        public string strText = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            // The HTML is built only on the initial request; on postback strHead and strText keep
            // their empty defaults.
            if (!IsPostBack)
            {
                int ftId = 0;
                if (Request.QueryString["ftId"] != null)
                {
                    ftId = int.Parse(util.getRequestValue("ftId"));
                }
                if (Request.QueryString["page"] != null)
                {
                    pageIndex = int.Parse(util.getRequestValue("page"));
                }
                if (Request.QueryString["fId"] != null)
                {
                    // The delete runs before loginUrl builds the list, so a removed friend no
                    // longer shows up in the same response.
                    int fellowId = int.Parse(util.getRequestValue("fId"));
                    deleteByFellow(fellowId);
                }
                loginUrl(ftId,pageIndex);
            }
        }

        private void deleteByFellow(int fId)
        {
            // The current user's UId is sent along with the friend row id. The status message is
            // set only when at least one row was affected; zero gives no feedback.
            int excutes = z_friend.deleteByFellow(fId, UId);
            if (excutes > 0)
            {
                bgMsgs.Value = "好友删除成功";
            }
        }
        /// <summary>
        /// Builds one table cell holding the group tabs. The selected group is shown as plain text
        /// and every other group as a link carrying its ftId; id 0 stands for all friends.
        /// </summary>
        private void loginUrl(int id, int pageIndex)
        {
            DataTable dt = null;
            dt = z_friend.getFriendType(UId).Tables[0];
            StringBuilder sb = new StringBuilder();
            sb.Append("<td nowrap class='menuOn'>");
            if (id == 0)
            {
                sb.Append("全部好友");
            }
            else
            {
                sb.Append("<a href='Default.aspx?ftId=0'>所有好友</a>");
            }
            foreach (DataRow dr in dt.Rows)
            {
                int ftIds = int.Parse(dr["ftId"].ToString());
                // For example, with id 3 the group whose ftId is 3 is written as a plain encoded
                // name, and group 5 becomes a link to Default.aspx?ftId=5.
                if (ftIds == id)
                {
                    sb.Append(" ┊ " + HttpUtility.HtmlEncode(dr["ftName"].ToString()));
                }
                else
                    sb.Append(" ┊ <a href='Default.aspx?ftId=" + ftIds + "'>" + HttpUtility.HtmlEncode(dr["ftName"].ToString()) + "</a>");
            }
            sb.Append("</td>");
            strHead = sb.ToString();
            getFriend(id, pageIndex);
        }

        private void getFriend(int id, int pageIndexs)
        {
            DataTable dt = null;
            // Group 0 queries in mode "1" and any real group in mode "2", passing the group id
            // both times.
            if (id == 0)
            {
              dt = z_friend.getFriendInfo(UId, id, "1", pageSize, pageIndexs, ref rows).Tables[0];
            }
            else
              dt = z_friend.getFriendInfo(UId, id, "2", pageSize, pageIndexs, ref rows).Tables[0];
            StringBuilder sb = new StringBuilder();
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    sb.Append("<div class='l' style='width: 190px; height: 90px; margin: 0 10px 10px 0px;border-bottom: 1px dashed #DEDEDE; position: relative;'><div class='l'>");
                    sb.Append(" <div class='l50_s' style='width: 68px'><a href='../User/uMain.aspx?uId=" + dr["uId"].ToString() + "' title='" + HttpUtility.HtmlEncode(dr["uRealName"].ToString()) + "'><img src='" + userPath + dr["uImgMin"].ToString() +
                          "' width='50' height='50' /></a></div>");
                    string mood = dr["uMood"].ToString();
                    // A mood longer than seven characters is cut to six plus an ellipsis. An
                    // 8-character mood becomes 6 characters followed by "…", while a 7-character
                    // mood is kept whole.
                    if (mood.Length > 7)
                    {
                        mood = mood.Substring(0, 6) + "…";
                    }
                    sb.Append("</div><div class='l' style='width: 9em;'><p><span class='hy_dl'></span><a href='../User/uMain.aspx?uId=" + dr["uId"].ToString() +
                    "' >" + HttpUtility.HtmlEncode(dr["uRealName"].ToString()) + "</a></p><p style='padding-top: 2px;' title='" + HttpUtility.HtmlEncode(mood) + "'>" + HttpUtility.HtmlEncode(mood) + "</p>");
                    // The name sits inside a JavaScript string inside an HTML attribute, so it is
                    // JavaScript-encoded first and HTML-encoded second.
                    sb.Append("<p><a href='###' onclick=\"uptateFellow(" + dr["fId"] + ",'" + HttpUtility.HtmlEncode(HttpUtility.JavaScriptStringEncode(dr["uRealName"].ToString())) + "'," + dr["ftId"].ToString()+
                        ")\"  title='好友分组' >属性</a><span class='cd'>┊</span> <a href='javascript:deleteByFellow(" + dr["fId"] +
                    ")'  title='从好友列表中删除此好友' >删除</a></p><p style='padding-top: 3px;'></p></div></div>");
                }
            }
            else
            {
                // An empty group gets a single message row instead of cards.
                sb.Append(" <tr><td style='height: 28px;'></td><td style=' height: 28px; text-align: left'><span style='color: red;'> &nbsp; &nbsp; 该分组下暂无好友 </span></td> <td style='height: 28px'></td><td style='height: 28px'></td></tr>");
            }
            strText = sb.ToString();
            // The pager appears only past one page: 12 rows show none, 13 rows show one. The extra
            // query text keeps ftId, so paging stays within the current group.
            if (rows > pageSize)
                pages.showPage(rows, pageIndexs, pageSize, "Default.aspx", "&ftId=" + id);
        }
    }
}
