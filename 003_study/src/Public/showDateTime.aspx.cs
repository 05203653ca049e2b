/*
 * Writes the server's current local date and time, in current-culture format, straight into the
 * response on a first GET only.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace study.Public
{
    public class showDateTime : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack) return;
            ///显示服务器时间
            Response.Write(DateTime.Now.ToString());
        }
    }
}
