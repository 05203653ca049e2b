/*
 * Puts a return URL into the hidden bgUrl field and exposes the shared stylesheet path as
 * systemCsss.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using studyBLL.command;
namespace study.Public
{
    public partial class pass : System.Web.UI.Page
    {
        protected string systemCsss = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            systemCsss = pageWeb.systemCss;
            if (Request.QueryString["url"] != null)
            {
                // A comma in url is turned back into &. For example, 'a.aspx?x=1,y=2' becomes
                // 'a.aspx?x=1&y=2'; pieces after the second are dropped.
                string[] strs = util.getRequestValue("url").Split(',');
                if (strs.Length == 1)
                    bgUrl.Value = util.getRequestValue("url");
                else
                    bgUrl.Value = strs[0].ToString() + "&" + strs[1].ToString();
            }
        }
    }
}
