/*
 * Shows one page of the messages the current user has sent, first deleting one when mId is in the
 * query string. It follows the same steps as the inbox page, but reads sent messages and calls the
 * pager on every first load, whatever the row count.
 */
namespace study.Message {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using studyWeb.Control;
    using studyBLL.command;

    public partial class mSedBox : pageWeb {

        /// <summary>
        /// Paging starts at index 0 with ten messages per page. rows is set later by the data call
        /// through ref.
        /// </summary>
        private int pageIndex = 0;
        private int pageSize = 10;
        private int rows = 0;

        public String strText = "";
        protected void Page_Load(object sender, EventArgs e) {
            if (IsPostBack) return;
            if (Request.QueryString["page"] != null) {
                // A page value that is not a number makes int.Parse throw.
                pageIndex = int.Parse(util.getRequestValue("page"));
            }

            if (Request.QueryString["mId"] != null) {
                int mId = int.Parse(util.getRequestValue("mId"));
                deleMessage(mId);
            }
            getMyMessage(UId, pageIndex, pageSize, ref rows);
        }


        /// <summary>
        /// 获取我的消息
        /// </summary>
        /// <param name="uId"></param>
        /// <param name="pageIddex"></param>
        /// <param name="pageSize"></param>
        /// <param name="rows"></param>
        private void getMyMessage(int uId, int pageIddex, int pageSize, ref int rows) {
            // The business call returns ready-made markup for strText and sets rows. The pager
            // then uses rows to build its links back to mSendBox.aspx.
            this.strText = studyBLL.z_message.getMymessageSend(uId, pageIddex, pageSize, ref rows);
            this.pages.showPage(rows, pageIddex, pageSize, "mSendBox.aspx", "");
        }

        /// <summary>
        /// 删除已发送消息
        /// </summary>
        /// <param name="mid"></param>
        private void deleMessage(int mid) {
            int result = studyBLL.z_message.deleSendMess(mid, UId);
            // Only a positive result from the delete sets the success text.
            if (result > 0) this.bgMsgs.Value = "消息删除成功";
        }
    }
}
