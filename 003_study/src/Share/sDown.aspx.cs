/*
 * Sends the user to a shared file's download address when the image button is clicked. The sId is
 * read from the query string, its URL is looked up for the company, the download count is
 * increased, and the response is redirected.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using studyDAT.lib;
using studyBLL;
using studyBLL.command;
using System.Data.SqlClient;
using studyDAT;

namespace study.Share
{
    public class sDown : pageWeb
    {
        protected HtmlForm form1;
        protected HtmlGenericControl titles;
        protected ImageButton ImageButton1;
        protected HtmlInputHidden bgMsgs;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Page_Load does nothing on either first load or postback.
            if (Page.IsPostBack)
            {
            }
        }

        #region 获取下载资料的URL
        private void openUrl(int companyId, int sId)
        {
            string url = z_share.getUrl(companyId, sId);
            // The count is increased only when a URL was found, and before the redirect, because
            // Response.Redirect ends the response.
            if (!string.IsNullOrEmpty(url))
            {
                z_share.updateCount(companyId, sId);
                Response.Redirect(url);
            }
        }
        #endregion

        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            if (Request.QueryString["sId"] != null)
            {
                int sId = util.toInt(util.getRequestValue("sId"));
                openUrl(UserCompanyId, sId);
            }
        }
    }
}
