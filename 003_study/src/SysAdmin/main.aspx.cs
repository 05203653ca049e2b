/*
 * Sets the title of the system-admin main page to systeTitle, a value inherited from the sysWeb
 * base class.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using studyBLL.command;

namespace study.SysAdmin
{
	/// <summary>
	/// Summary description for main.
	/// </summary>
	public class main : sysWeb
	{
        protected void Page_Load(object sender, System.EventArgs e)
        {
            Page.Title = systeTitle;
        }

    
    }
}
