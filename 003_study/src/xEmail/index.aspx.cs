/*
 * Email page whose load handler does nothing on either a first request or a postback, so its
 * output comes from its markup.
 */
using System;
using System.Web.UI.HtmlControls;
using studyBLL.command;

namespace study.xEmail
{
    public class Default : pageWeb
    {
        protected HtmlForm form1;
        protected HtmlInputHidden bgMsgs;

        int pageIndex = 0,pageSize=10,rows=0;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
            }
        }
    }
}
