/*
 * Lists the company's exam requests for every role except Student, which is redirected home. First
 * load shows only requests with rStutas=0, paged. The search button adds an rName LIKE condition.
 * Rows go into strText as dd cells, each with a 审核 link that calls veiwRequireExam with the rId
 * and 1.
 */
using System;
using System.Data;
using System.Text;
using studyBLL;
using studyBLL.command;

namespace study.Require
{
    public partial class examRequire :studyBLL.command.pageWeb
    {
        int pageIndex = 0;
        int pageSize = 10;
        int rows = 0;
        public string strText = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Response.Redirect with one argument ends the request, so students never reach
                // the query below.
                if (UserRoleId == (int)Role.Student) Response.Redirect("../Initial/myHome.aspx");
                if (Request.QueryString["page"] != null)
                {
                    pageIndex = int.Parse(util.getRequestValue("page"));
                };
                // Status 0 is the value that convertString shows as 待审.
                string whereStr = " and rStutas=0";
                getRequire(pageIndex, pageSize, ref rows, this.UserCompanyId, whereStr);
            }
        }

        #region 获取申请
        private void getRequire(int index, int size, ref int rows, int companyId, string where)
        {
            DataTable dt = z_require.getRequire(index, size, ref rows, companyId, where);
            StringBuilder sb = new StringBuilder();
            if (dt.Rows.Count > 0)
            {
                int i = 1;
                foreach (DataRow dr in dt.Rows)
                {
                    string rid = dr["rId"].ToString();
                    sb.Append("<dd style='width: 8.3%; _width:8.0%;'>" + i + "</dd>\n");
                    sb.Append("<dd style='width: 36%;'>" + System.Web.HttpUtility.HtmlEncode(dr["rName"].ToString()) + "</dd>\n");
                    sb.Append("<dd style='width: 16%;'><a href='/User/uMain.aspx?uId="+dr["uId"].ToString()+"'>" + System.Web.HttpUtility.HtmlEncode(dr["uReal"].ToString()) + "</a></dd>\n");
                    // rDateTime is written as the DataRow's default ToString text, without
                    // formatting.
                    sb.Append("<dd style='width: 18%;'>" + dr["rDateTime"].ToString() + "</dd>\n");
                    sb.Append("<dd style='width: 11%;'>" + convertString(dr["rStutas"].ToString()) + "</dd>\n");
                    sb.Append("<dd style='width: 10%;'><a href='###' onclick='veiwRequireExam(" + rid + ",1)'>审核</a></dd>\n");
                    i++;
                }
            }
            else
            {
                sb.Append("<dd style='width: 8.3%; _width:8.0%;'></dd>\n");
                sb.Append("<dd style='width: 90%;color:red'>没有找到可用的数据</dd>\n");
            }
            strText = sb.ToString();
            // With size 10, a total of 11 or more rows shows the pager.
            if (rows > size)
                pages.showPage(rows, index, size, "examRequire.aspx", "");
        }

         /// <summary>
         /// Maps "1" to 已通过 and "2" to 不通过. Every other value, including "0" and empty, maps to 待审.
         /// </summary>
         private string convertString(string v)
        {
            string msg = "待审";
            if (v.Equals("1")) msg = "已通过";
            if (v.Equals("2")) msg = "不通过";
            return msg;
        }
        #endregion

        #region 查询
        protected void Button1_ServerClick(object sender, EventArgs e)
        {
            string sear = studyBLL.command.util.protectString(bgName.Value.ToString());
            // An empty search returns without rebuilding, so strText stays empty on that postback.
            if (string.IsNullOrEmpty(sear)) return;

            string whereStr = " and rName like '%" + sear + "%'";
            // TeacherAssistant searches requests in every status, while other roles search only
            // pending ones. On first load, however, everyone sees only pending requests.
            if (UserRoleId != (int)Role.TeacherAssistant) whereStr += " and rStutas=0";
                getRequire(pageIndex, pageSize,ref rows,this.UserCompanyId,whereStr);
        }
        #endregion
    }
}
