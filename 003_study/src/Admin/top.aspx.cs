/*
 * Writes the inherited SRealName value into the bgShowNames element as raw HTML on every page
 * load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using studyBLL.command;
namespace study.Admin
{
    public partial class top : sysWeb
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            bgShowNames.InnerHtml = SRealName;
        }
    }
}
