/*
 * Lists the votes of the current user's company as HTML table rows in strText, with paging and a
 * title search. Page_Load reads the page number, lets only teaching assistants delete a vote named
 * in the vId query value, and then builds the list. Button1_ServerClick rebuilds it with a title
 * filter on postback. Delete links in the rows are also rendered only for assistants, matching the
 * server-side role check.
 */
using System;

using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Text;
using studyBLL;
using studyBLL.command;
namespace study.Vote
{
    public partial class Default : studyBLL.command.pageWeb
    {
        protected void Page_Load(object sender, EventArgs e)
    {
            // On a postback strText stays empty unless Button1_ServerClick fills it.
            if (IsPostBack) return;
            //显示投票
            if ((Request.QueryString["page"]) != null)
            {
                pageIndex = Int32.Parse(util.getRequestValue("page"));
            }

            //删除投票活动
            if ((Request.QueryString["vId"]) != null && UserRoleId == (int)Role.TeacherAssistant)
            {
                int vId = util.toInt(util.getRequestValue("vId"));
                // Deleting before listing keeps the removed vote out of the rendered table.
                deleVoteById(UserCompanyId, vId);
            }
            getVote(UserCompanyId, pageIndex, pageSize, ref rows, "");
                
        }
        /// <summary>
        /// 删除投票活动
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="vId"></param>
        private void deleVoteById(int companyId, int vId)
        {
            int inDele = z_Vote.deleVoteById(companyId, vId);
            // A zero count leaves bgMsgs as it was.
            if (inDele > 0) bgMsgs.Value = "删除成功";
        }
    /// <summary>
    /// 获取投票
    /// </summary>
    /// <param name="companyId"></param>
    /// <param name="index"></param>
    /// <param name="size"></param>
    /// <param name="row"></param>
    /// <param name="where"></param>
    private void getVote(int companyId, int index, int size, ref int row, string where)
    {
        DataTable dt = z_Vote.getVote(index, size, ref row, companyId, where);
        StringBuilder sb = new StringBuilder();

        if (dt.Rows.Count > 0)
        {
            // Numbering restarts at 1 on every page.
            int i = 1;
            foreach (DataRow dr in dt.Rows)
            {
                sb.Append("<tr class='booklistTr'>");
                sb.Append("<td style='width: 8%;' class='booklistTd'>" + i + "</td>\n");
                // The title passes through util.trim with 25 and is then HTML-encoded; the vId in
                // the link is inserted as it comes.
                sb.Append("<td style='width: 47%;' class='booklistTd'><a href='vShow.aspx?vId=" + dr["vId"].ToString() + "'>" + HttpUtility.HtmlEncode(util.trim(dr["vTitle"].ToString(), 25)) + "</a></td>\n");
                sb.Append("<td style='width: 10%;' class='booklistTd'><a href='/User/uMain.aspx?uId=" + dr["userId"].ToString() + "'>" + HttpUtility.HtmlEncode(dr["uRealName"].ToString()) + "</a></td>\n");
                // The rows value from each record is shown followed by the count word 次.
                sb.Append("<td style='width: 10%;' class='booklistTd'>" + dr["rows"].ToString() + " 次</td>\n");
                sb.Append("<td style='width: 15%;' class='booklistTd'>" + util.format(dr["vStartTime"].ToString(), "d") + "</td>\n");
                string dele = "";
                if (UserRoleId == (int)Role.TeacherAssistant) dele = " | <a href='###' onclick='deleVote(" + dr["vId"].ToString() + ")'>删除</a>";
                sb.Append("<td style='width: 10%;' class='booklistTd'><a href='vShow.aspx?vId=" + dr["vId"].ToString() + "'>投票</a>" + dele + "</td>\n");

                i++;

                sb.Append("</tr>");
            }

        }
        else
        {
            sb.Append("<tr class='booklistTr'>");
            sb.Append("<td style='width: 8%;'></td>\n");
            sb.Append("<td style='width: 92%;color:red;' colspan='5'>暂无人发起投票</td>\n");
            sb.Append("</tr>");
        }
        strText = sb.ToString();
        // The test uses the pageSize field rather than size; both callers pass pageSize, so with
        // 10 per page a total of 11 shows the pager and 10 does not.
        if (row > pageSize) pages.showPage(row, index, size, "Default.aspx", "");
    }

    /// <summary>
    /// 获取模糊查询投票通知
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button1_ServerClick(object sender, EventArgs e)
    {
        string name = util.protectString(bgText.Value.ToString().Trim());
        if (string.IsNullOrEmpty(name)) return;
        // The filter names the title column through the alias v and starts with " and "; pageIndex
        // is still 0 here because Page_Load returned early, so results start at the first page.
        getVote(UserCompanyId, pageIndex, pageSize, ref rows, " and v.vTitle like '%" + name + "%'");
    }
        private int pageIndex = 0;
        private int pageSize = 10;
        private int rows = 0;
        public string strText = "";
    }
}
