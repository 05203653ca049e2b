/*
 * Loads the left menu on every request, postbacks included, by handing MenuLeft1 the role id and
 * company id exposed by the base page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using studyBLL;
using studyBLL.command;
using FredCK.FCKeditorV2;

namespace study.Client
{
    public partial class menuLeft : studyBLL.command.pageWeb
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            MenuLeft1.getMenuInfo(UserRoleId, UserCompanyId);
        }
    }
}
