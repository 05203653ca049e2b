/*
 * Searches for users to befriend when the search button is clicked, first by name and then by
 * account, and renders each match as a card into strText. A name search that finds rows renders
 * and returns, so the account field is used only when the name is empty or matches nobody. Each
 * card shows the small avatar, the name and the sex, and offers add-friend, send-message and
 * homepage links.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using studyBLL.command;
using System.Data;
using System.Text;
using studyBLL;

namespace study.Friend
{
    public partial class Seek : pageWeb
    {
        /// <summary>
        /// Result markup; it stays empty when neither search runs or finds anyone.
        /// </summary>
        public string strText = "";

        protected void Page_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 查找好友
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button2_Click(object sender, EventArgs e)
        {
            // This stays null when both fields are empty, but it is only read inside the branches
            // that assign it.
            DataSet ds = null;
            StringBuilder sbTable = new StringBuilder();
            string strName = bgName.Value.ToString();
            string strAccount = bgAccount.Value.ToString();
            ///按姓名查找
            if (!string.IsNullOrEmpty(strName))
            {
                ds = studyBLL.z_friend.getUserByName(strName);
                // Only the first table's row count is checked, but rows from every table in the
                // DataSet are rendered.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // The heading above the results is written only once matches exist.
                    sbTable.Append("<div style='width: 100%; margin-bottom: 15px; border-top: #d8dfea 1px solid; line-height: 28px;'><span style='color: #000000;'>查找的结果如下：</span></div>");
                    foreach (DataTable dt in ds.Tables)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            sbTable.Append("<div class='why_d'><div class='l'><div class='l50_s_msg'>");
                            // The avatar path is userPath followed by the stored small-image name.
                            sbTable.Append("<a href='../User/uMain.aspx?uId=" + dr["uId"].ToString() + "' title='" + HttpUtility.HtmlEncode(dr["uRealName"].ToString()) + "'><img src=" + userPath + dr["uImgMin"].ToString() + " width='50' height='50' /></a></div></div>");
                            sbTable.Append("<div class='l'><div class='l c9' style='width: 70px; text-align: right;'>名字：</div><p class='ts41p f14'><a href='../User/uMain.aspx?uId=" + dr["uId"].ToString() + "' class='sl' title='" + HttpUtility.HtmlEncode(dr["uRealName"].ToString()) + "' style='text-decoration: none;'><b> " + HttpUtility.HtmlEncode(dr["uRealName"].ToString()) + "</b></a></p><div class='l c9' style='width: 70px; text-align: right;'> 基本信息：</div><p>" + dr["uSex"].ToString() + "</p></div>");
                            // The name is URL-encoded once and reused both as the addFellow script
                            // argument and as the uName query value of the message link.
                            string strEncodedName = HttpUtility.UrlEncode(dr["uRealName"].ToString());
                            sbTable.Append("<div class='r'><div class='bb1d8'><a href='###' onclick=addFellow(" + dr["uId"].ToString() + ",'" + strEncodedName + "')  class='sl2_r' title='加为好友'>加为好友</a></div><div class='bb1d8'><a href='../Message/mWriter.aspx?uId=" + dr["uId"].ToString() + "&uName=" + strEncodedName + "' class='sl2_r' title='发送短消息'>发送短消息</a></div>");
                            sbTable.Append("<div class='bb1d8'><a href='../User/uMain.aspx?uId=" + dr["uId"].ToString() + "' class='sl2_r' title='查看他的首页'>查看他的首页</a></div></div><div class='c'></div></div>");
                        }
                    }
                    strText = sbTable.ToString();
                    // Returning here keeps a successful name search from being replaced by the
                    // account search below.
                    return;
                }
            }
            // This is reached when the name is empty or found nobody; a nonempty account is then
            // searched and rendered the same way.
            if (!string.IsNullOrEmpty(strAccount))///按账号查找
            {
                ds = studyBLL.z_friend.getUserByAccount(strAccount);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    sbTable.Append("<div style='width: 100%; margin-bottom: 15px; border-top: #d8dfea 1px solid; line-height: 28px;'><span style='color: #000000;'>查找的结果如下：</span></div>");
                    foreach (DataTable dt in ds.Tables)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            sbTable.Append("<div class='why_d'><div class='l'><div class='l50_s_msg'>");
                            sbTable.Append("<a href='../User/uMain.aspx?uId=" + dr["uId"].ToString() + "' title='" + HttpUtility.HtmlEncode(dr["uRealName"].ToString()) + "'><img src=" + userPath + dr["uImgMin"].ToString() + " width='50' height='50' /></a></div></div>");
                            sbTable.Append("<div class='l'><div class='l c9' style='width: 70px; text-align: right;'>名字：</div><p class='ts41p f14'><a href='../User/uMain.aspx?uId=" + dr["uId"].ToString() + "' class='sl' title='" + HttpUtility.HtmlEncode(dr["uRealName"].ToString()) + "' style='text-decoration: none;'><b> " + HttpUtility.HtmlEncode(dr["uRealName"].ToString()) + "</b></a></p><div class='l c9' style='width: 70px; text-align: right;'> 基本信息：</div><p>" + dr["uSex"].ToString() + "</p></div>");
                            string strEncodedName = HttpUtility.UrlEncode(dr["uRealName"].ToString());
                            sbTable.Append("<div class='r'><div class='bb1d8'><a href='###' onclick=addFellow(" + dr["uId"].ToString() + ",'" + strEncodedName + "')  class='sl2_r' title='加为好友'>加为好友</a></div><div class='bb1d8'><a href='../Message/mWriter.aspx?uId=" + dr["uId"].ToString() + "&uName=" + strEncodedName + "' class='sl2_r' title='发送短消息'>发送短消息</a></div>");
                            sbTable.Append("<div class='bb1d8'><a href='../User/uMain.aspx?uId=" + dr["uId"].ToString() + "' title='查看他的首页'>查看他的首页</a></div></div><div class='c'></div></div>");
                        }
                    }
                    // If this search also finds nothing, strText keeps its initial empty value.
                    strText = sbTable.ToString();
                }
            }
        }
    }
}
