/*
 * Page header user control. On each load it shows the signed-in user's real name from
 * pageWeb.getUserInfo and writes a help link that opens in a new window.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using studyBLL.command;
using studyBLL;

namespace study.Control
{
	public partial class sysHead : System.Web.UI.UserControl
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			// InnerText HTML-encodes the name before output.
			bgShowName.InnerText = pageWeb.getUserInfo("uRealName","");
			bgHelp.InnerHtml = "<a href='http://www.help-center.example'  target='_blank'>帮助</a>";
		}
	}
}
