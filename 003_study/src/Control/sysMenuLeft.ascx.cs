/*
 * A user control whose load handler is empty, so nothing it shows is produced by this code.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using studyBLL;

namespace study.Control
{
    public class sysMenuLeft : UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
    }
}
