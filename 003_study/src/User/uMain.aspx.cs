/*
 * Shows a user's profile, taking the uId from the query string or using the logged-in user when
 * none is given. getUInfo loads the user's row through z_userinfo. It fills the header controls
 * with avatar, name, mood, sex, birth date, location and last login. It then builds the detail
 * panel in four headed sections, adding optional fields only when they have text. When the viewed
 * user is someone else, the status area is hidden and add-friend and send-message links appear.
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
using System.Text;
using studyBLL.command;

namespace study.User
{
    public class uMain : pageWeb
    {
        protected HtmlForm form1;
        protected HtmlGenericControl bgImgs;
        protected HtmlGenericControl setupDiv;
        protected HtmlGenericControl divstate1;
        protected HtmlGenericControl bgMyName;
        protected HtmlGenericControl bgstatus;
        protected HtmlGenericControl bgmode;
        protected HtmlGenericControl bgSex;
        protected HtmlGenericControl bgAge;
        protected HtmlGenericControl bgAddress;
        protected HtmlGenericControl bgloginTime;
        protected HtmlGenericControl youFellowM;
        protected HtmlGenericControl infoDiv;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack) return;
            int uId = 0;
            if (Request.QueryString["uId"]!=null)
            {
                // An explicit uId equal to the viewer's own renders the same as no uId, because
                // getUInfo compares against UId.
                uId = int.Parse(util.getRequestValue("uId"));
                getMyUserInfo(uId);
            }
            else
            {
                getMyUserInfo(UId);
            }
        }

        #region 获取用户基本信息
        private void getMyUserInfo(int uId)
        {
            getUInfo(uId);
        }

        public void getUInfo(int uId)
        {
            // sbn collects the panel for every returned row. With no rows, infoDiv is set to an
            // empty string and the header controls keep their markup values.
            StringBuilder sbn = new StringBuilder();
            DataTable results = z_userinfo.getUserInfoByUid(uId).Tables[0];
            if (results.Rows.Count > 0)
            {
                foreach (DataRow item in results.Rows)
                {
                    // Only another user's profile gets the action links, and the status area is
                    // hidden for them.
                    if (uId != UId)
                    {
                        bgstatus.Visible = false;
                        // The real name is URL-encoded both for the addFellow argument and for the
                        // uName query value of mWriter.aspx.
                        setupDiv.InnerHtml = "<a href='###' onclick=addFellow(" + item["uId"].ToString() + ",'" + HttpUtility.UrlEncode(item["uRealName"].ToString()) + "')  class='sl2_r' title='加为好友'>加为好友</a>&nbsp;&nbsp;&nbsp;&nbsp; <a href='../Message/mWriter.aspx?uId=" + item["uId"].ToString() + "&uName=" + HttpUtility.UrlEncode(item["uRealName"].ToString()) + "' class='sl2_r' title='发送短消息'>发送消息</a><br />";
                    }
                    // The alt text shows the requested id, for example ID:42.
                    bgImgs.InnerHtml = "<img src='" + pageWeb.userPath + item["uImgMax"].ToString() + "' width='120' height='120' alt='ID:" + uId + "' />";
                    // InnerText HTML-encodes what it is given, so these controls need no
                    // HtmlEncode call.
                    bgMyName.InnerText = item["uRealName"].ToString();
                    bgmode.InnerHtml = "<br /><img src='../images/main/sy_dt_zj.gif'  align='absmiddle' title='状态'/>" + HttpUtility.HtmlEncode(item["uMood"].ToString());
                    bgSex.InnerText = item["uSex"].ToString();
                    // uAge is parsed as a date using the server's culture and shown in short-date
                    // form, both in the header and in the account section.
                    DateTime dt=DateTime.Parse(item["uAge"].ToString());
                    bgAge.InnerText = dt.ToShortDateString();
                    bgAddress.InnerText = item["udLocation"].ToString();
                    bgloginTime.InnerText = item["uLoginTime"].ToString();
                    // The account section is always written, and its fields appear whether or not
                    // they are empty.
                    sbn.Append("<p class='qm122'><b style='font-size:14px;background-color:#ABBCD7;line-height:20px;'>账户信息</b></p><p class='l w80 tar c6'>用户姓名：</p><p class='gw14'></p>\n");
                    sbn.Append("<p class='l'>" + HttpUtility.HtmlEncode(item["uRealName"].ToString()) + "</p><p class='c'></p>\n");
                    sbn.Append("<div style='display: block;line-height:20px;'><p class='l w80 tar c6'>用户性别：</p><p class='gw14'></p><p class='l'>" + HttpUtility.HtmlEncode(item["uSex"].ToString()) + "</p><p class='c'></p></div>\n");
                    sbn.Append("<div style='display: block;line-height:20px;'><p class='l w80 tar c6'>出生日期：</p><p class='gw14'><p class='l'>" + dt.ToShortDateString() + "</p><p class='c'></p></div>\n");
                    sbn.Append("<div style='display: block;line-height:20px;'><p class='l w80 tar c6'>注册时间：</p><p class='gw14'><p class='l'>" + item["uDateTime"].ToString() + "</p><p class='c'></p></div>\n");
                    sbn.Append("<div style='line-height:20px;'><p class='l w80 tar c6'></p><p class='gw14'></p><p class='l'></p><p class='c'></p>");
                    sbn.Append("<div style='display: block;line-height:20px;'><p class='qm122'><b style='font-size:14px;background-color:#ABBCD7;'>基本信息</b></p>\n");
                    // Basic, contact and personal fields are optional. A NULL column also yields
                    // an empty string through ToString, so it is skipped the same way.
                    if (!string.IsNullOrEmpty(item["udLocation"].ToString()))
                    {
                        sbn.Append("<div style='display: block;line-height:20px;'><p class='l w80 tar c6'>居住城市：</p><p class='gw14'></p><p class='l'>" + HttpUtility.HtmlEncode(item["udLocation"].ToString()) + "</p><p class='c'></p></div>\n");
                    }
                    if (!string.IsNullOrEmpty(item["udAddress"].ToString()))
                    {
                        sbn.Append("<div style='display: block;line-height:20px;'><p class='l w80 tar c6'>用户家乡：</p><p class='gw14'></p><p class='l'>" + HttpUtility.HtmlEncode(item["udAddress"].ToString()) + "</p><p class='c'></p></div>\n");
                    }
                    if (!string.IsNullOrEmpty(item["udSchool"].ToString()))
                    {
                        sbn.Append("<div style='display: block;line-height:20px;'><p class='l w80 tar c6'>用户学历：</p><p class='gw14'></p><p class='l'>" + HttpUtility.HtmlEncode(item["udSchool"].ToString()) + "</p><p class='c'></p></div>\n");
                    }
                    sbn.Append("<div style='line-height:20px;'><p class='l w80 tar c6'></p><p class='gw14'></p><p class='l'></p><p class='c'></p>");

                    sbn.Append("<div style='display: block;line-height:20px;'><p class=''><b style='font-size:14px;background-color:#ABBCD7;'>联系方式</b></p>\n");
                    // Equals("") behaves like the IsNullOrEmpty checks above, because DBNull
                    // values and strings both give non-null text.
                    if (!item["udQQ"].ToString().Equals(""))
                    {
                        sbn.Append("<div style='display: block;line-height:20px;'><p class='l w80 tar c6'>用户Q Q：</p><p class='gw14'></p><p class='l'>" + HttpUtility.HtmlEncode(item["udQQ"].ToString()) + "</p><p class='c'></p></div>\n");
                    }
                    if (!item["uPhone"].ToString().Equals(""))
                    {
                        sbn.Append("<div style='display: block;line-height:20px;'><p class='l w80 tar c6'>用户电话：</p><p class='gw14'></p><p class='l'>" + HttpUtility.HtmlEncode(item["uPhone"].ToString()) + "</p><p class='c'></p></div>\n");
                    }
                    sbn.Append("<div style='line-height:20px;'><p class='l w80 tar c6'></p><p class='gw14'></p><p class='l'></p><p class='c'></p>");

                    sbn.Append("<div style='display: block;line-height:20px;'><p class=''><b style='font-size:14px;background-color:#ABBCD7;'>个性设置</b></p>\n");
                    // udHobby, udHotto and udAssess follow the same rule: each is shown only when
                    // non-empty.
                    if (!item["udHobby"].ToString().Equals(""))
                    {
                        sbn.Append("<div style='display: block;line-height:20px;'><p class='l w80 tar c6'>兴趣爱好：</p><p class='gw14'></p><p class='l'>" + HttpUtility.HtmlEncode(item["udHobby"].ToString()) + "</p><p class='c'></p></div>\n");
                    }
                    if (!item["udHotto"].ToString().Equals(""))
                    {
                        sbn.Append("<div style='display: block;line-height:20px;'><p class='l w80 tar c6'>座右铭 ：</p><p class='gw14'></p><p class='l'>" + HttpUtility.HtmlEncode(item["udHotto"].ToString()) + "</p><p class='c'></p></div>\n");
                    }
                    if (!item["udAssess"].ToString().Equals(""))
                    {
                        sbn.Append("<div style='display: block;line-height:20px;'><p class='l w80 tar c6'>自我评价：</p><p class='gw14'></p><p class='l'>" + HttpUtility.HtmlEncode(item["udAssess"].ToString()) + "</p><p class='c'></p></div>\n");
                    }
                    sbn.Append(" </div>");
                }
            }
            // InnerHtml is set once after the loop, replacing any markup default.
            infoDiv.InnerHtml = sbn.ToString();
        }
        #endregion
    }
}
