/*
 * Fills the header with the logged-in user's real name, read from sysWeb.getUserInfo under
 * "sRealName" and set as InnerText, and adds a help link that opens in a new window.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace study.Control
{
    public partial class Head : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            bgShowNames.InnerText =studyBLL.command.sysWeb.getUserInfo("sRealName","");
            bgHelps.InnerHtml = "<a href='http://www.helpdesk-portal.example' style='color: #FFFFFF;' target='_blank'>帮助</a>";
        }
    }
}
