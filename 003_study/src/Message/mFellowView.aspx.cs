/*
 * Builds the HTML list of friend invitations waiting on the current user. Page_Load does this only
 * on the first request, not on postbacks, and passes UId to getFellowView. getFellowView reads the
 * invitations through z_friend.getFriendInviteInfo and turns each row into a block with avatar,
 * name, time, accept and reject links, and message text. It leaves the finished markup in the
 * public strText field.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;

using studyBLL.command;
using studyBLL;

namespace study.Message
{
    public class mFellowView : pageWeb
    {
        protected HtmlForm form1;
        protected studyWeb.Control.Page pages;
        protected HtmlInputHidden bgMsgs;

        /// <summary>
        /// Starts as an empty string for each request and stays empty on postbacks, because the
        /// list is only built on the first load.
        /// </summary>
        public string strText = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack) return;
            getFellowView(UId);
        }

        #region 方法
        /// <summary>
        /// 获取好友请求
        /// </summary>
        private void getFellowView(int uId)
        {
            DataSet Ds = z_friend.getFriendInviteInfo(uId);
            StringBuilder strb = new StringBuilder();
            // Only the first table's row count chooses between the list and the empty notice; once
            // it has rows, every table in the DataSet is rendered.
            if (Ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataTable table in Ds.Tables)
                {
                    foreach (DataRow row in table.Rows)
                    {
                        strb.Append("<div class='dxx_mr' id='message470760280'><div class='dxx4'><div class='l50_s' style='width: 68px; height: 56px'>");
                        strb.Append("<a href='../User/uMain.aspx?uId=" + row["uId"].ToString() + "' title='"+HttpUtility.HtmlEncode(row["uName"].ToString())+"'>" +
                                    "<img src='" + pageWeb.userPath + row["uImgMin"].ToString() + "' width='50' height='50' /></a></div>");
                        // The two setFellow links differ only in the third argument, 1 for accept
                        // (同意) and 2 for reject (拒绝). Both also pass the URL-encoded name, the
                        // sender's uId and the invitation id iId.
                        strb.Append("</div><div class='dxx_mr2'><a href='../User/uMain.aspx?uId=" + row["uId"].ToString() + "'  title='"+HttpUtility.HtmlEncode(row["uName"].ToString())+"'>" + HttpUtility.HtmlEncode(row["uName"].ToString()) + "</a><br />" +
                                    "<span class='c9'>" + row["iDateTime"].ToString() + "</span><br />" +
                                    "<a href='###' onclick=setFellow('" + util.UrlEncode(row["uName"].ToString()) + "'," + row["uId"].ToString() + ",1," + row["iId"].ToString() + ")>同意</a>&nbsp;&nbsp;&nbsp;&nbsp;" +
                                    "<a href='###' onclick=setFellow('" + util.UrlEncode(row["uName"].ToString()) + "'," + row["uId"].ToString() + ",2," + row["iId"].ToString() + ")>拒绝</a>" +
                                    "<div class='dxx_mr3'>&nbsp;</div>");
                        strb.Append("</div><div class='dxx_mr4' style='width: 500px; color: #000000;'>" + HttpUtility.HtmlEncode(row["uContent"].ToString()) + "</div><div class='c'></div></div>");

                    }
                }
            }
            else
            {
                // Shown when the first table has no rows, in place of any invitation blocks.
                strb.Append("<div class='dxx_mr' id='message470760280'><div class='dxx4'>暂无请求</div></div>");
            }
            strText = strb.ToString();
        }
        #endregion

    }
}
