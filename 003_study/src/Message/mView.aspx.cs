/*
 * Shows a single message with its reply thread and lets the viewer reply. On first load it reads
 * type and mId, points the breadcrumb back to the inbox or outbox, and builds a header for the
 * logged-in user. It also asks z_message for pre-rendered message and reply HTML. A reply postback
 * turns emoticon tokens into image tags and stores the reply. On success it fills two hidden
 * fields with the return query and a status text.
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
using studyBLL;
using studyBLL.command;
using System.Text;
using System.Text.RegularExpressions;

namespace study.Message
{
    public class mView : pageWeb
    {
        protected HtmlForm form1;
        protected HtmlGenericControl bgTitle;
        protected TextBox bgComments;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected Button bgSubmit;
        protected HtmlInputHidden bgCId;
        protected HtmlInputHidden bgMsgs;

        public string strText = "";
        public string strHead = "";
        private string mTitle = "";
        /// <summary>
        /// This stays 0 when the query has no type. In that case the breadcrumb is left unset and 0
        /// is passed on as the message type.
        /// </summary>
        private int type = 0;
        public string strTextComments = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack) return;
            getMessage();
        }

        #region 获取收件箱信息
        private void getMessage()
        {
            // This stays 0 when the query has no mId, and 0 is then used for both the message and
            // reply lookups.
            int mId=0;
            if (Request.QueryString["type"] != null)
            {
                type = int.Parse(util.getRequestValue("type"));
                // Only type 1 links back to the inbox; any other value is treated as the outbox.
                if (type == 1)
                {
                    mTitle = "收件箱";
                    bgTitle.InnerHtml = "<a href='Default.aspx'>" + mTitle + "</a>";
                }
                else
                {
                    mTitle = "发件箱";
                    bgTitle.InnerHtml = "<a href='mSendBox.aspx'>" + mTitle + "</a>";
                }
            }
            if (Request.QueryString["mId"] != null)
            {
                mId = int.Parse(util.getRequestValue("mId"));
            }
            // The header is built for the viewer (UId), not for the message's sender.
            getUserHead(UId);
            strText = z_message.getMessByMid(mId, type,pageWeb.userPath, UId);
            strTextComments = z_message.getMessageBack(mId, pageWeb.userPath, UId);
        }

        /// <summary>
        /// 获取用户头部信息
        /// </summary>
        private void getUserHead(int uId)
        {
            DataTable results = z_Login.getUserInfo(uId).Tables[0];
            StringBuilder sbn = new StringBuilder();
            string str = "短消息";
            string strurl = "Default.aspx";
            if (results.Rows.Count > 0)
            {
                foreach (DataRow item in results.Rows)
                {
                    sbn.Append("<div class='m0_20'><div id='xg7'><div class='l'><div class='l50_s'>\n");
                    sbn.Append("<a href='../User/uMain.aspx?uId=" + item["uId"].ToString() + "' title='" + item["uRealName"].ToString() + "'><img src='" + pageWeb.userPath + item["uImgMin"].ToString() + "' width='50' height='50' /></a></div></div>\n");
                    sbn.Append("<div class='l'><div class='xcj41'><b>" + str + "</b></div>\n");
                    sbn.Append("<div class='cd'><a href='../User/uMain.aspx?uId=" + item["uId"].ToString() + "'  title='我的首页'>我的首页</a><span class='cd'> ┊ </span>");
                    sbn.Append("<a href='" + strurl + "' title='短消息'>短消息</a></div></div>\n");
                    sbn.Append("<div class='c'></div></div></div>");
                }
            }

            // With no user row, the header stays empty.
            strHead = sbn.ToString();
        }
        #endregion

        protected void bgSubmit_Click(object sender, EventArgs e)
        {
            string str = bgComments.Text.ToString().Trim();
            // On postback, mId and type are read from the request again because Page_Load returns
            // early and the fields above keep their defaults.
            int mId = int.Parse(util.getRequestValue("mId"));
            int types = int.Parse(util.getRequestValue("type"));
            string sendTime = DateTime.Now.ToString();
            if (!string.IsNullOrEmpty(str))
            {
                // Matches tokens such as [em:12:]; the text "hi[em:12:]" becomes "hi<img
                // src='../images/expression/12.gif'/>".
                Regex re = new Regex(@"\[em:\d+\:\]");
                if (re.IsMatch(str))
                {
                    MatchCollection mc = re.Matches(str);
                    Regex nb = new Regex("\\d+");
                    foreach (Match item in mc)
                    {
                        Match nmn = nb.Match(item.Value);
                        // Replace swaps every copy of the token at once, so a repeated emoticon is
                        // fully converted on its first match and later matches find nothing left
                        // to replace.
                        str = str.Replace(item.Value, "<img src='../images/expression/" + nmn.Value + ".gif'/>");
                    }
                }
                int result = z_message.addMessageBack(UserCompanyId, mId, UId, UserRealName, str, sendTime);
                if (result > 0)
                {
                    // For mId 5 and type 1 this stores "?mId=5&type=1&u=1". An empty or
                    // whitespace-only reply stores nothing and sets neither field.
                    bgCId.Value = "?mId=" + mId + "&type="+types+"&u=1";
                    bgMsgs.Value = "消息回复成功";
                }
            }
        }
    }
}
