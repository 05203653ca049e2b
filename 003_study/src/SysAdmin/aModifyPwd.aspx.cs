/*
 * Admin password page with two paths: a query request with type=modify checks oldPwd against the
 * signed-in admin SName and replies "1" only on a match, otherwise the page renders normally. The
 * submit handler hashes newPwd with MD5Encrypt and SystemKeys and stores it through UpdatePwd.
 */
using System;
using System.Web.UI.HtmlControls;
using studyBLL;
using studyBLL.command;
using System.Web.UI;

namespace study.SysAdmin
{
    public class aModifyPwd : sysWeb
    {
        protected HtmlForm form1;
        protected HtmlInputPassword oldPwd;
        protected HtmlInputPassword newPwd;
        protected HtmlInputPassword reNewPwd;
        protected HtmlInputSubmit cSubmit;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Request.QueryString["type"]))
            {
                if (Request.QueryString["type"].ToString() == "modify")
                { 
                    string oldpwd = Request.QueryString["oldPwd"].ToString();
                    if (z_sysadmin.IsPwd(SName, oldpwd))
                    {
                        Response.Write("1");
                        Response.Flush();
                        Response.End();
                    }
                }
            }
        }

        protected void cSubmit_ServerClick(object sender, EventArgs e)
        {
            string strNewpwd = util.MD5Encrypt(newPwd.Value.ToString(), SystemKeys);
            if (z_sysadmin.UpdatePwd(SName,strNewpwd))
            {
                // The alert is emitted only when UpdatePwd reports true; a false result leaves the
                // page with no message.
                Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('密码更新成功!');</script>");
            }
        }
    }
}
