/*
 * Lists the company's recommended courses one page at a time and lets the user withdraw a
 * recommendation through a query-string link. Page_Load first turns away students and teachers. It
 * then performs any requested withdrawal before fetching the list, so the rendered rows already
 * reflect it. getRecom writes the rows into strText for the markup and adds pager links when the
 * results exceed one page.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Text;
using studyBLL;
using studyBLL.command;

namespace study.Course
{
    public partial class cRecommend : studyBLL.command.pageWeb
    {
        int pageIndex = 0;
        int pageSize = 10;
        int rows = 0;
        public string strText = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect called with only a URL ends the current response, so nothing below
            // runs for these two roles.
            if (UserRoleId == (int)Role.Student || UserRoleId == (int)Role.Teacher) Response.Redirect("../Initial/myHome.aspx");
            if (Request.QueryString["page"] != null) pageIndex = int.Parse(util.getRequestValue("page"));

            // crId and cId arrive together from the cancel links that getRecom builds for each
            // row.
            if (Request.QueryString["crId"] != null)
            {
                int crId = int.Parse(util.getRequestValue("crId"));
                int cId = int.Parse(util.getRequestValue("cId"));
                deleteRecom(crId, cId);
            }
            getRecom(UserCompanyId, pageIndex, pageSize, ref rows);
        }

        private void deleteRecom(int crId, int cId)
        {
            int i = z_course.deleteRecom(crId, cId, UserCompanyId);
            if (i > 0) bgMsgs.Value = "该课程已成功取消推荐";
        }

        private void getRecom(int companyId, int pageIndex, int pageSize, ref int rows)
        {
            DataTable dt = z_course.getRecom(companyId,pageIndex,pageSize,ref rows).Tables[0];

            StringBuilder cstr = new StringBuilder();

            if (dt.Rows.Count > 0)
            {
                int i = 1;
                foreach (DataRow dr in dt.Rows)
                {
                    cstr.Append("<tr class='booklistTr'>");
                    cstr.Append("<td style='width: 8%;' class='booklistTd'>" + i + "</td>\n");
                    cstr.Append("<td style='width: 80%;' class='booklistTd'><a href='cWList.aspx?cId=" + dr["cId"].ToString() + "'>" + HttpUtility.HtmlEncode(dr["cName"].ToString()) + "</a></td>\n");

                    // Each row's cancel link reloads this page with the recommendation id and
                    // course id, which triggers deleteRecom.
                    cstr.Append("<td style='width: 12%;' class='booklistTd'><a href='cRecommend.aspx?crId=" + dr["crId"].ToString() + "&cId=" + dr["cId"].ToString() + "'>取消推荐</a></td>");
                    i++;
                   
                    cstr.Append("</tr>");
                }
            }
            else
            {
                cstr.Append("<tr class='booklistTr'>");
                cstr.Append("<td style='width: 8%;'></td>\n");
                cstr.Append("<td style='width: 92%;color:red;' colspan='2'>您暂无推荐的课程。</td>\n");
                cstr.Append("</tr>");
            }
            strText = cstr.ToString();
            // The pager is shown only when the total exceeds pageSize, for example 11 rows with
            // size 10, and its links carry no extra query parameters.
            if (rows > pageSize) pages.showPage(rows, pageIndex, pageSize, "cRecommend.aspx", "");
        }
    }
}
