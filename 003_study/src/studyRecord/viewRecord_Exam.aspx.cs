/*
 * Shows one user's exam records, those with stType 3, as a paged table. On first load it reads the
 * page number and takes the user id from u only when t is present; anyone not a teaching assistant
 * is switched to their own id. A teaching assistant may delete a record through srId before the
 * list is built. getRecord fetches the rows, renders them into strText and shows the pager, whose
 * links carry t and u so later pages stay on the same user. The search button resolves the user id
 * the same way and adds a course-name filter.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI.HtmlControls;
using studyBLL;
using studyBLL.command;

namespace study.studyRecord
{
    public class viewRecord_Exam : pageWeb
    {
        protected HtmlForm form1;
        protected HtmlGenericControl titles;
        protected HtmlGenericControl imageShow;
        protected HtmlInputText bgText_Scan;
        protected HtmlInputButton Button1;
        protected studyWeb.Control.Page pages;
        protected HtmlInputHidden bgMsgs;
        protected HtmlInputHidden bgVSid;

        protected string strText = "";
        /// <summary>
        /// uId stays 0 when the query has no t, and the filter then asks for uId=0.
        /// </summary>
        int pageIndex = 0, pageSize = 10, rows = 0,uId=0;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Say:htpp://localhost:2894/aStudyRecord/viewRecord_Exam.aspx?t=1&u=2
            if (!IsPostBack)
            {
                if (Request.QueryString["page"] != null)
                {
                    pageIndex = int.Parse(util.getRequestValue("page"));
                }                
                if (Request.QueryString["t"] != null)
                {
                    uId =util.toInt(Request.QueryString["u"].ToString());
                    if (UserRoleId != (int)Role.TeacherAssistant) uId = UId;//非管理员只查看本人记录
                }
                //删除操作
                if (Request.QueryString["srId"] != null && UserRoleId == (int)Role.TeacherAssistant)
                {
                    int srId = util.toInt(Request.QueryString["srId"].ToString());
                    int useId = util.toInt(Request.QueryString["useId"].ToString());
                    deleRecord(srId, UserCompanyId, useId);
                }
                // stType=3 keeps only exam records. The condition starts with " and" and is handed
                // to getStudyRecode together with the company id.
                string where = " and uId=" + uId + " and stType=3";
                getRecord(pageIndex, pageSize, out rows, UserCompanyId, where, uId);
            }
        }
        //删除浏览记录
        private void deleRecord(int srId, int companyId, int usid)
        {
            int res = z_studyRecord.deleRecord(srId, companyId);
            if (res > 0){
                bgMsgs.Value = "删除成功";
                bgVSid.Value = usid.ToString();
            }
        }
        //浏览记录
        private void getRecord(int index, int size, out int rows, int companyId, string where, int uId)
        {
            // An out parameter must be assigned before it is passed by ref, so it is reset here
            // and then filled by getStudyRecode.
            rows = 0;
            DataTable dt = z_studyRecord.getStudyRecode(index, size, ref rows, companyId, where);
            StringBuilder sb = new StringBuilder();
            if (dt.Rows.Count > 0) {
                // The row counter starts again at 1 on every page.
                int i = 1;
                foreach (DataRow item in dt.Rows)
                {
                    sb.Append("<tr class='booklistTr'>");
                    sb.Append("<td style='width: 8%;_width:8.0%;' class='booklistTd'>" + i + "</td>\n");
                    sb.Append("<td style='width: 34%;' class='booklistTd'>" + HttpUtility.HtmlEncode(item["cName"].ToString()) + "</td>\n");
                    sb.Append("<td style='width: 12%;' class='booklistTd'>" + item["stCount"].ToString() + " 次</td>\n");
                    sb.Append("<td style='width: 19%;' class='booklistTd'>" + item["stTime"].ToString() + "</td>\n");
                    sb.Append("<td style='width: 15%;' class='booklistTd'><a href='/User/uMain.aspx?uId=" + item["uId"].ToString() + "'>" + HttpUtility.HtmlEncode(item["uReal"].ToString()) + "</a></td>\n");
                    string str = "<a href='###' onclick='deleStudyRecode_Exam(" + item["stId"].ToString() + "," + item["uId"].ToString() + ")'>删除</a>";
                    // For roles other than teaching assistant, the delete link calls a different
                    // script function that gets no record or user id.
                    if (UserRoleId != (int)Role.TeacherAssistant) str = "<a href='###' onclick='deleStudyRecode_no()'>删除</a>";
                    sb.Append("<td style='width: 12%;' class='booklistTd'>" + str + "</td>\n");
                    i++;
                    sb.Append("</tr>");
                }
            }
            else {
                sb.Append("<tr class='booklistTr'>");
                sb.Append("<td style='width:8%;'></td>\n");
                sb.Append("<td style='width: 92%;color:red' colspan=\"5\">没有找到考试记录</td>\n");
                sb.Append("</tr>");
            }
            strText = sb.ToString();

            // For uId 2 the pager links end in "&t=1&u=2", so the next page finds the same user
            // again.
            if (rows > size) pages.showPage(rows, index, size, "viewRecord_Exam.aspx", "&t=1&u=" + uId);
        }

        //搜索
        protected void Button1_ServerClick(object sender, EventArgs e)
        {
            string findItem = util.protectString(bgText_Scan.Value.ToString().Trim());
            // An empty search term returns early. Since Page_Load skips rendering on postbacks,
            // strText stays empty and no rows are output.
            if (string.IsNullOrEmpty(findItem))  return;
            if (Request.QueryString["t"] != null)
            {
                uId = util.toInt(Request.QueryString["u"].ToString());
                if (UserRoleId != (int)Role.TeacherAssistant) uId = UId;//非管理员只查看本人记录
            }
            // On a search postback pageIndex is still 0, because the page query is read only on
            // first load, so results always start at the first page.
            string where = " and cName like '%" + findItem + "%' and uId=" + uId + " and stType=3";
            getRecord(pageIndex, pageSize, out rows, UserCompanyId, where, uId);
        }
    }
}
