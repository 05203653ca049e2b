/*
 * Sets the page title from the inherited systeTitle on every load. It has no other logic or
 * handlers of its own.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using studyBLL;
using studyBLL.command;
using System.Web.Configuration;
using System.Data.SqlClient;
using FredCK.FCKeditorV2;
using studyWeb.Control;
namespace study.Initial
{
	public class myStudy : pageWeb
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			Page.Title = systeTitle;

		}
	}
}
