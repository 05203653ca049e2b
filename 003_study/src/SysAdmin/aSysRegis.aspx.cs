/*
 * Admin page with a single form and an empty load handler, so its output is its markup alone.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using studyBLL.command;

namespace study.SysAdmin
{
    public class aSysRegis : System.Web.UI.Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
