/*
 * Lists the current user's company answer rooms from z_answers as HTML table rows in strText, with
 * a delete and a name search. Page_Load reads the page number and performs a delete when an aId
 * query value is present. It then builds the list, while Button1_ServerClick rebuilds it with a
 * name filter on postback. pageIndex, pageSize and rows are shared by both paths, and rows holds
 * the total count after the data call and decides whether a pager is shown.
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
using studyBLL.command;
using studyBLL;
namespace study.Answer
{
    public partial class manAnswer : studyBLL.command.pageWeb
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // On a postback nothing is built here, so strText stays empty unless
            // Button1_ServerClick fills it.
            if (IsPostBack) return;
            //显示答疑室
            if ((Request.QueryString["page"]) != null)
            {
                // A page value that is not an integer makes Int32.Parse throw.
                pageIndex = Int32.Parse(util.getRequestValue("page"));
            }

            ////删除答疑室
            if ((Request.QueryString["aId"]) != null)
            {
                int aId = util.toInt(Request.QueryString["aId"].ToString());
                // The delete runs before the list is read, so the rendered table already lacks the
                // removed room.
                deleAnswer(aId, UserCompanyId);
            }
            getAnswer(pageIndex, pageSize, ref rows, UserCompanyId, "");

        }
        /// <summary>
        /// 删除答疑室
        /// </summary>
        /// <param name="aId"></param>
        /// <param name="companyId"></param>
        private void deleAnswer(int aId, int companyId)
        {
            int intDele = z_answers.deleAnswers(aId, companyId);
            // A zero result leaves bgMsgs unchanged; no failure message is set.
            if (intDele > 0) bgMsgs.Value = "删除成功";
        }
        /// <summary>
        /// 获取答疑室
        /// </summary>
        /// <param name="index"></param>
        /// <param name="size"></param>
        /// <param name="rows"></param>
        /// <param name="companyId"></param>
        /// <param name="where"></param>
        public void getAnswer(int index, int size, ref int rows, int companyId, string where)
        {
            DataTable dt = z_answers.getAnswers(index, size, ref rows, companyId, where);
            StringBuilder sb = new StringBuilder();

            if (dt.Rows.Count > 0)
            {
                // i numbers rows within the current page only, so every page starts again at 1.
                int i = 1;
                foreach (DataRow dr in dt.Rows)
                {
                    string aId = dr["aId"].ToString();
                    sb.Append("<tr class='booklistTr'>");
                    sb.Append("<td style='width: 8%;'  class='booklistTd'>" + i + "</td>\n");
                    // Room and user names are HTML-encoded; ids and formatted dates go into the
                    // markup as they are.
                    sb.Append("<td style='width: 34%;'  class='booklistTd'>" + HttpUtility.HtmlEncode(dr["aName"].ToString()) + "</td>\n");
                    sb.Append("<td style='width: 15%;'  class='booklistTd'>" + util.format(dr["aStartTime"].ToString(), "d") + "</td>\n");
                    sb.Append("<td style='width: 15%;'  class='booklistTd'>" + util.format(dr["aEndTime"].ToString(), "d") + "</td>\n");
                    sb.Append("<td style='width: 12%;'  class='booklistTd'><a href='/User/uMain.aspx?uId=" + dr["uId"].ToString() + "'>" + HttpUtility.HtmlEncode(dr["uReal"].ToString()) + "</a></td>\n");
                    sb.Append("<td style='width: 14%;' class='booklistTd'><a href='addAnswer.aspx?aid=" + aId + "' >修改</a> | <a href='###' onclick=deleAnswer(" + aId + ")>删除</a></td>\n");
                    i++;

                    sb.Append("</tr>");
                }

            }
            else
            {
                sb.Append("<tr class='booklistTr'>");
                sb.Append("<td style='width:8%;'></td>\n");
                // With no rows, a single cell spanning the five columns after the first carries
                // the notice.
                sb.Append("<td style='width: 92%;color:red' colspan='5'>没有找到可用的答疑室</td>\n");
                sb.Append("</tr>");
            }
            strText = sb.ToString();
            // The pager appears only when the total exceeds one page: with size 10, rows 10 shows
            // none and rows 11 shows it.
            if (rows > size) pages.showPage(rows, index, size, "manAnswer.aspx", "");
        }

        /// <summary>
        /// 模糊查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button1_ServerClick(object sender, EventArgs e)
        {
            string name = util.protectString(bgScan.Value.ToString().Trim());
            // Empty search text returns without querying, so the table comes back empty on that
            // postback.
            if (string.IsNullOrEmpty(name)) return;
            // The fragment starts with " and " so it can follow an existing condition; pageIndex
            // is still 0 here because Page_Load returned before reading page, so results start at
            // the first page.
            string where = " and aName like '%" + name + "%'";
            getAnswer(pageIndex, pageSize, ref rows, UserCompanyId, where);
        }
        protected string strText = "";
        private int pageIndex = 0;
        private int pageSize = 10;
        private int rows = 0;
    }
}
