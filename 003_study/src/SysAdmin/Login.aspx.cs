/*
 * Serves the administrator login page and also answers script calls. A request carrying "login" in
 * its query string checks n and p through z_compayinfo.isLogin and replies with the bare word "no"
 * or "ok". On first load the name box is prefilled with the email stored on the client.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using studyBLL.command;

namespace studyWeb.SysAdmin
{
    public partial class aLogin: System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Prefills the name that util.setClientEmail stored on an earlier login when b was
                // "2".
                name.Value = util.getClientEmail();
            }
            
            if (Request.QueryString["login"] != null)
            {
//超级管理员登录
                string n = util.getRequestValue("n").Trim();
                string p = util.getRequestValue("p").Trim();
                string b = util.getRequestValue("b").Trim();
                login(n, p, b);
            }
        }
        //自动登录
        private void login(string name, string pwd, string check)
        {
            if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(pwd))
            {
                int i = studyBLL.z_compayinfo.isLogin(name, pwd);
                // isLogin returning 0 answers "no", and 1 loads the company info and answers "ok";
                // any other value writes nothing, and the page renders as usual.
                if (i == 0)
                {
                    Response.Write("no");
                    Response.Flush();
                    Response.Clear();
                    // Response.End stops the page here, so the caller receives only the word.
                    Response.End();
                }
                if (i == 1)
                {
                    //**************加载运营商的信息
                    studyBLL.z_compayinfo.getCompanyInfo(name, pwd);
                    // Only when b is "2" is the name stored for the next prefill.
                    if (check.Equals("2"))
                    {
                        util.setClientEmail(name);
                    }
                    Response.Write("ok");
                    Response.Flush();
                    Response.Clear();
                    Response.End();
                }              
            }
        }
    }
}
