/*
 * Shows one notice on the first request. It looks up the notice by the nId query value through
 * z_notify.getNotifyById and copies its title, publish time and content into three page elements.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using studyBLL;
using studyBLL.command;
using FredCK.FCKeditorV2;

namespace study.Notify
{
    public partial class nShowNotify : studyBLL.command.pageWeb
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request.QueryString["nId"] != null)
                {
                    // The raw query value goes straight to int.Parse, so a non-numeric nId throws
                    // FormatException.
                    int nId = int.Parse(Request.QueryString["nId"].ToString());
                    getNotifyInfo(nId);
                }
            }
        }
        private void getNotifyInfo(int nId)
        {
            DataTable dt = z_notify.getNotifyById(nId).Tables[0];
            if (dt.Rows.Count > 0)
            {
                // Every row overwrites the same three elements, so if several rows come back, the
                // last one is what is shown.
                foreach (DataRow dr in dt.Rows)
                {
                    bgTitle.InnerHtml = dr["nTitle"].ToString();
                    bgAssist.InnerHtml = "发布时间：" + dr["nDateTime"].ToString();
                    bgContent.InnerHtml = dr["nContent"].ToString();
                }
            }
        }
    }
}
