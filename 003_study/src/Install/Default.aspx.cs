/*
 * Account settings page whose minId query value picks one of three sections: basic data, personal
 * details or password. getInfo builds the section menu, fills the chosen form and registers a
 * startup script that shows its div. A request with type=update checks the posted old password and
 * returns only "1" or "0". The click handlers save the basic data, the personal details or a new
 * password; a password change also updates the FTP account for any role other than student.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using studyWeb.Control;
using studyBLL;
using studyBLL.command;
namespace study.Install
{
    public partial class Default : studyBLL.command.pageWeb
    {
        /// <summary>
        /// Index of the selected section, taken from minId and defaulting to 0, the basic data
        /// section.
        /// </summary>
        private int minType = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request.QueryString["minId"] != null)
                {
                    minType = int.Parse(util.getRequestValue("minId"));
                }
                getInfo(UId, 0, minType);

                // In this lightweight check, Response.End stops page rendering, so the client
                // receives only the single digit. getInfo has already run before this point.
                if (Request.QueryString["type"] != null)//修改密码
                {
                    if (Request.QueryString["type"].ToString().Trim() == "update")
                    {
                        string passOld = Request.Form["bgOldPass"];
                        int excutes = z_Login.isLogin(UserName, passOld);
                        if (excutes > 0)
                        {
                            Response.Write("1");
                            Response.Flush(); //提交响应 
                            Response.End();
                        }
                        else
                        {
                            Response.Write("0");
                            Response.Flush(); //提交响应 
                            Response.End();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Four labels exist, but the menu loop stops at Length - 1. Only the first three become
        /// menu entries, and the fixed avatar link takes the place of the fourth.
        /// </summary>
        private string[] menus = { "基本资料", "个人信息", "修改密码", "头像设置" };
        private void getInfo(int uId, int maxType, int minType)
        {
            string menuHtml = "";
            // For example, with minType 2 entries 0 and 1 are links, and entry 2 is plain text
            // that also sets bgTitle and the page Title.
            for (int i = 0; i < menus.Length - 1; i++)
            {
                if (i == minType)
                {
                    menuHtml += menus[i].ToString() + "&nbsp;┊&nbsp;";
                    bgTitle.InnerText = menus[i].ToString();
                    Title = menus[i].ToString() + " - " + systeTitle;
                }
                else
                    menuHtml += "<a href='Default.aspx?minId=" + i + "'>" + menus[i].ToString() + "</a>&nbsp;┊&nbsp;";
            }
            menuHtml += ("<a href='iLogo.aspx'>头像相片</a>");
            minMeun.InnerHtml = menuHtml;
            // A minType outside 0–2 fills no form and registers no script.
            switch (minType)
            {
                case 0: getUserJiben();
                    // Every startup script in this class uses the same type and an empty key, so
                    // within one request only the first one registered with that key is emitted.
                    Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>showDiv('jiben');</script>");
                    break;
                case 1: getUserMinute(uId);
                    Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>showDiv('userMinute');</script>");
                    break;
                case 2:
                    Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>showDiv('passwordDiv');</script>");
                    break;
            }
        }
        //基本资料
        private void getUserJiben()
        {
            bgName.Value = UserRealName;
            bgSex.SelectedValue = Usex;
            // Uage must be parseable as a date. ToShortDateString then formats it in the current
            // culture.
            DateTime age = DateTime.Parse(Uage);
            bgAge.Value = age.ToShortDateString();
        }
        //个人信息
        private void getUserMinute(int uId)
        {
            // Every row of every table is copied into the same fields, so when several rows come
            // back the last one wins.
            DataSet ds = z_userinfo.getUserInfoByUid(uId);
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataTable dt in ds.Tables)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        bgEmail.Value = dr["udEmail"].ToString();
                        bgXueli.SelectedValue = dr["udSchool"].ToString();
                        bgAddress.Value = dr["udAddress"].ToString();
                        bgLocation.Value = dr["udLocation"].ToString();
                        bgQQ.Value = dr["udQQ"].ToString();
                        bgPhone.Value = dr["uPhone"].ToString();
                        bgHobby.Value = dr["udHobby"].ToString();
                        bgIdol.Value = dr["udHotto"].ToString();
                        bgAssess.Value = dr["udAssess"].ToString();
                    }
                }
            }
        }

        protected void bgMinuteSub_Click(object sender, EventArgs e)
        {
            string QQ = bgQQ.Value.ToString().Trim();
            string mobile = bgPhone.Value.ToString().Trim();
            string relax = bgHobby.Value.ToString().Trim();
            string idol = bgIdol.Value.ToString().Trim();
            string assess = bgAssess.Value.ToString().Trim();
            string mail = bgEmail.Value.ToString().Trim();
            string xueli = bgXueli.SelectedValue.ToString();
            string address = bgAddress.Value.ToString();
            string location = bgLocation.Value.ToString();
            // Saves all nine detail fields in one call; the confirmation script runs only if a row
            // was updated.
            int excutes = z_userinfo.updateUserInfo(UId, mail, address, location, xueli, QQ, relax, idol, assess, mobile);
            if (excutes > 0)
            {
                Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>showPass('passwordDiv');</script>");
            }
        }

        protected void bgSubPass_Click(object sender, EventArgs e)
        {
            string passOld = bgOldPass.Value.ToString();
            string passNew = bgNewPass.Value.ToString();
            // Nothing happens if either password box is empty.
            if (!string.IsNullOrEmpty(passOld) && !string.IsNullOrEmpty(passNew))
            {
                int excute = z_Login.isLogin(UserName, passOld);
                // isLogin returning 0 is taken as a wrong old password, and the password div is
                // shown again with the error.
                if (excute == 0)
                {
                    bgMsgPwd.InnerText = "旧密码错误";
                    Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>showDiv('passwordDiv');</script>");
                }
                else
                {
                    int executes = z_userinfo.updatePwd(UId, passNew);
                    // The FTP password is changed after the database update and regardless of its
                    // result, using the old password alongside the new one.
                    if (UserRoleId != (int)Role.Student)//修改ftp服务器上的权限
                        ServU.updatePwd(UserName, passOld, passNew);
                    if (executes > 0)
                    {
                        Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>showPass('passwordDiv');</script>");
                    }
                }
            }
        }

        protected void bgSubJiben_Click(object sender, EventArgs e)
        {
            string bgName1 = bgName.Value.ToString();
            string bgSex1 = bgSex.SelectedValue.ToString();
            string bgAge1 = bgAge.Value.ToString();
            // The name is required; sex and birth date are passed as the raw strings from the
            // form.
            if (!string.IsNullOrEmpty(bgName1))
            {
                int excutes = z_userinfo.updateUserInfo(UId, bgName1, bgSex1, bgAge1);
                if (excutes > 0)
                {
                    Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>showPass('jiben');</script>");
                }
            }
        }
    }
}
