/*
 * Sends every request for this page straight to Login.aspx and renders nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace studyWeb.SysAdmin
{
    /// <summary>
    /// 默认加载页
    /// </summary>
    public class Default : System.Web.UI.Page
    {
        protected HtmlForm form1;

        /// <summary>
        /// 页面的加载
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect with one argument ends the response immediately.
            Response.Redirect("Login.aspx");
        }
    }
}
