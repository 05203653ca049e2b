/*
 * Registration page whose code-behind only answers a name check. With type=update it does nothing
 * more. Otherwise, a uName query value is passed to SelectcName; when that returns false, the
 * response is just "1" and ends, and in every other case the page renders normally.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using studyBLL;

namespace study.User
{
    /// <summary>
    /// 学生的注册页
    /// </summary>
    public class Register : System.Web.UI.Page
    {
        /// <summary>
        /// 注册页面的加载
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Request["type"] searches the query string, form, cookies and server variables, in
            // that order.
            if (Request["type"] != null)
            {
                if (Request["type"].ToString() == "update")
                {
                    return;
                }
            }

            if (!string.IsNullOrEmpty(Request.QueryString["uName"]))
            {
                bool flag = studyBLL.z_userinfo.SelectcName(Request.QueryString["uName"]);
                if (!flag)
                {
                    Response.Write("1");
                    Response.Flush();
                    Response.End();
                }
            }
        }
    }
}
