/*
 * Shows one page of the current user's received messages. If mId is in the query string, that
 * message is deleted first. The pager control is rendered only when there are more rows than fit
 * on one page.
 */
using System;
using System.Web.UI.HtmlControls;
using studyBLL;
using studyBLL.command;

namespace study.Message
{
	/// <summary>
	/// Summary description for Default.
	/// </summary>
	public class Default : pageWeb
	{
        protected HtmlForm form1;
        protected studyWeb.Control.Page pages;
        protected HtmlInputHidden bgMsgs;

        /// <summary>
        /// pageIndex stays 0 when no page parameter is given. rows is filled through ref by the
        /// data call.
        /// </summary>
        private int pageIndex = 0;
        private int pageSize = 10;
        private int rows = 0;
        public string strText = "";

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (IsPostBack) return;

            if (Request.QueryString["page"] != null)
            {
                pageIndex = int.Parse(util.getRequestValue("page"));
            }

            // Deleting before fetching means the page that is read already leaves out the removed
            // message.
            if (Request.QueryString["mId"] != null)
            {
                int mId = int.Parse(util.getRequestValue("mId"));

                //删除消息
                deleMessage(mId);
            }

            //获取数据
            getMyMessage(UId, pageIndex, pageSize, ref rows);
        }

        //获取data information
        private void getMyMessage(int uId, int pageIddex, int pageSize, ref int rows) 
        {
            strText = z_message.getMyMessageRecevie(uId, pageIddex, pageSize, ref rows);
 
            // With pageSize 10, a count of 10 rows or fewer shows no pager, and 11 rows shows it.
            if(rows>pageSize)
                pages.showPage(rows, pageIddex, pageSize, "Default.aspx", "");
        }

        //删除对应的消息
        private void deleMessage(int rid) 
        {
            int isok = z_message.deleMyMessage(rid, UId);

            // A result of zero leaves bgMsgs unchanged, so a delete that removes nothing shows no
            // message.
            if (isok > 0)
                bgMsgs.Value = "消息删除成功";
        }
	}
}
