/*
 * Lists the departments of the current user's company ten to a page, with links to edit or delete
 * each one, and is open only to teacher assistants. Page_Load reads the page number and, when
 * "sId" is present, deletes that department before the list is built, so the rendered list already
 * reflects the deletion. getSection turns the returned rows into table markup in strText, which
 * the page emits, and asks the pager control for links only when the total exceeds one page. The
 * search button rebuilds the list with a name filter.
 */
using System;
using System.Web;
using System.Web.UI.HtmlControls;
using studyBLL;
using studyBLL.command;
using System.Text;
using System.Data;

namespace study.Department
{
	/// <summary>
	/// Summary description for manSection.
	/// </summary>
	public class manSection : pageWeb
	{
        protected HtmlForm form1;
        protected HtmlGenericControl titles;
        protected HtmlGenericControl imageShow;
        protected HtmlInputText bgScan;
        protected HtmlInputButton Button1;
        protected studyWeb.Control.Page pages;
        protected HtmlInputHidden bgMsgs;

        /// <summary>
        /// pageIndex stays 0 when no "page" parameter is given; rows is filled by reference with
        /// the total match count.
        /// </summary>
        private int pageIndex = 0;
        private int pageSize = 10;
        private int rows = 0;
        protected string strText = "";

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (UserRoleId != (int)Role.TeacherAssistant) Response.Redirect("../Initial/myHome.aspx");

            // On a postback only Button1_ServerClick fills strText, and it leaves strText empty
            // when the keyword is blank.
            if (IsPostBack) return;

            if (Request.QueryString["page"] != null)
            {
                pageIndex = int.Parse(util.getRequestValue("page"));
            }

            if (Request.QueryString["sId"] != null) 
            {
                int sId = util.toInt(Request.QueryString["sId"].ToString());

                // Deletion is keyed by both the department id and the current company id.
                deleSection(sId, UserCompanyId);
            }


            //获取部门
            getSection(pageIndex, pageSize, ref rows, UserCompanyId, "");
        }

        //删除部门
        private void deleSection(int sId, int companyId) 
        {
            int isok = z_section.deleteSection(sId, companyId);

            // The hidden field gets a message only when at least one row was affected; otherwise
            // it stays empty.
            if(isok>0)
                bgMsgs.Value = "删除成功";
        }

        // 获取部门信息
        public void getSection(int index, int size, ref int rows, int companyId, string where) 
        {
            // rows comes back as the total number of matches across all pages, not just the rows
            // of this page.
            DataTable dt = z_section.getSection(index, size, ref rows, companyId, where);

            //构建部门列表
            StringBuilder sb = new StringBuilder();

            if (dt.Rows.Count > 0)
            {
                // Row numbers restart at 1 on every page, so the first row of page 2 is also
                // numbered 1.
                int i = 1;

                foreach (DataRow row in dt.Rows)
                {
                    string sId = row["sId"].ToString();

                    sb.Append("<tr class='booklistTr'>");
                    sb.Append("<td style='width: 8%;' class='booklistTd'>" + i + "</td>\n");

                    // The department name is HTML-encoded before it goes into its cell.
                    sb.Append("<td style='width: 60%;' class='booklistTd'>" + HttpUtility.HtmlEncode(row["sName"].ToString()) + "</td>\n");

                    //操作
                    sb.Append("<td style='width: 32%;' class='booklistTd'><a href='addSection.aspx?sId=" + sId + "'>编辑</a> | <a href='###' onclick=deleSection_ById(" + sId + ") >删除</a></td>\n");

                    i++;

                    sb.Append("</tr>");
                }

            }
            else 
            {
                sb.Append("<tr class='booklistTr'>");
                sb.Append("<td style='width:8%;'></td>\n");
                // colspan 2 spans the name and action columns, so the message sits beside the
                // blank 8% number cell.
                sb.Append("<td style='width: 92%;color:red' colspan='2'>没有找到可用的数据</td>\n");
                sb.Append("</tr>");
            }

            strText = sb.ToString();

            // With 25 matches and size 10 the pager is shown; with exactly 10 it is not.
            if (rows > size)
                pages.showPage(rows, index, size, "manSection.aspx", "");
        }

        //按钮查询事件
        protected void Button1_ServerClick(object sender, EventArgs e)
        {
            string keyword = util.protectString(bgScan.Value.ToString().Trim());

            if (string.IsNullOrEmpty(keyword)) return;

            // The keyword first passes through util.protectString and is then placed inside a LIKE
            // pattern that is appended to the query condition.
            string where = " and sName like '%" + keyword + "%'";

            // On this postback pageIndex is still 0, because Page_Load returned before reading
            // "page", so search results always start on the first page.
            getSection(pageIndex, pageSize, ref rows, UserCompanyId, where);
        }
	}
}
