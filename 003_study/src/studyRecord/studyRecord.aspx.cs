/*
 * Lists learners who have study records, 10 per page, as HTML table rows in strText. Each query
 * filter excludes stType 3. Teaching assistants see every learner in the company, and other users
 * see only their own uId. The search button adds a name filter and reruns the same query.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using studyBLL.command;
using System.Text;

namespace study.studyRecord
{
    public partial class studyRecord : studyBLL.command.pageWeb
    {
        /// <summary>
        /// HTML rows built by getUserInfo_Record and written out by the markup.
        /// </summary>
        protected string strText = "";
        private int pageIndex = 0;
        private int pageSize = 10;
        private int rows = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request.QueryString["page"] != null)
                {
                    // int.Parse throws on a page value that is not a number.
                    pageIndex = int.Parse(util.getRequestValue("page"));
                }
                // Each filter fragment begins with " and " and uses the alias sr, which is how it
                // is passed to getStudy_UserInfo.
                string where = " and sr.stType!=3 and sr.uId="+UId;
                if (UserRoleId == (int)Role.TeacherAssistant)
                    where = " and sr.stType!=3";

                getUserInfo_Record(pageIndex, pageSize, ref rows, UserCompanyId,where);
            }
        }

        
        /// 取出学员的一般信息
        private void getUserInfo_Record(int index, int size, ref int rows, int companyId,string where)
        {
            DataTable dt = studyBLL.z_studyRecord.getStudy_UserInfo(index, size, ref rows, companyId,where);
            StringBuilder str = new StringBuilder();
            if (dt.Rows.Count > 0)
            {
                // Numbering restarts at 1 on every page, e.g. the first row of page 2 is also
                // numbered 1.
                int i = 1;
                foreach (DataRow dr in dt.Rows)
                {
                    string u = dr["uId"].ToString();
                    str.Append("<tr class='booklistTr'>");
                    str.Append("<td style='width: 8%;_width:8.0%;' class='booklistTd'>"+ i +"</td>\n");
                    str.Append("<td style='width: 20%;' class='booklistTd'><a href='/User/uMain.aspx?uId=" + u + "'>" + HttpUtility.HtmlEncode(dr["uReal"].ToString()) + "</a></td>\n");


                    str.Append("<td style='width: 15%;' class='booklistTd'>" + dr["uSex"].ToString() + "</td>\n");
                    str.Append("<td style='width: 19%;' class='booklistTd'>" + util.format(dr["uAge"].ToString(), "d") + "</td>\n");
                    str.Append("<td style='width: 24%;' class='booklistTd'>" + dr["uLoginTime"].ToString() + "</td>\n");
                    // Links to the detail page with t=1 and the learner's uId.
                    str.Append("<td style='width: 14%;' class='booklistTd'><a href='viewRecord.aspx?t=1&u=" + u + "'>查看记录</a></td>\n");
                    
                    str.Append("</tr>");
                    i++;
                }
            }
            else
            {
                str.Append("<tr class='booklistTr'>");
                str.Append("<td style='width:8%;_width:8%;'></td>\n");
                // Spans the remaining five columns so the message fills the row.
                str.Append("<td style='width: 92%;color:red' colspan='5'>没有找到参加过学习的学员</td>\n");
                str.Append("</tr>");
            }
            strText = str.ToString();
            // The pager appears only when the total is larger than one page, e.g. 10 rows show
            // none and 11 rows show it.
            if (rows > size)
                pages.showPage(rows, index, size, "studyRecord.aspx", "");
        }

        //显示查询结果
        protected void Button1_ServerClick(object sender, EventArgs e)
        {
            // The trimmed text goes through util.protectString before it is placed in the like
            // pattern; empty input leaves the list as it is.
            string n = util.protectString(bgText_Scan.Value.ToString().Trim());
            if (string.IsNullOrEmpty(n)) return;
            string where = " and sr.uReal like '%" + n + "%' and sr.stType!=3 and sr.uId="+UId;


            if (UserRoleId == (int)Role.TeacherAssistant)
                    where = " and sr.uReal like '%" + n + "%' and sr.stType!=3";

            // On a postback pageIndex keeps its default 0, because Page_Load reads the page value
            // only on first load, so search results start from the first page.
            getUserInfo_Record(pageIndex, pageSize, ref rows, UserCompanyId, where);
        }
    }
}
