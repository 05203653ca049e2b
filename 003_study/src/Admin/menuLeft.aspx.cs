/*
 * Code-behind for the admin left-menu page: its Page_Load is empty, so whatever the page shows
 * comes from its markup and the sysMenuLeft control it declares.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using studyBLL;
using studyBLL.command;
namespace study.Admin
{
    public partial class menuLeft : studyBLL.command.sysWeb
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
        
    }
}
