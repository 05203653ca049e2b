/*
 * Lists the company's plans in pages of ten and offers actions that depend on the user's role. On
 * first load Page_Load reads the page number and, for a TeacherAssistant with a pId in the query,
 * deletes that plan before listing. For other roles it adds an owner-or-status filter. getPlan
 * renders rows into strText and shows the pager when needed. Button1_ServerClick rebuilds the list
 * with a name filter.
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
using System.Text;

using studyBLL.command;
using studyBLL;

namespace study.Program
{
    public class manPlan : pageWeb
    {
        protected HtmlForm form1;
        protected HtmlGenericControl titles;
        protected HtmlGenericControl imageShow;
        protected HtmlInputText bgName;
        protected HtmlInputButton Button1;
        protected studyWeb.Control.Page pages;
        protected HtmlInputHidden bgMsgs;

        /// <summary>
        /// Zero-based page taken from the "page" query value; stays 0 when absent and on every
        /// postback, so a search always shows the first page.
        /// </summary>
        private Int32 pageIndex = 0;
        private Int32 pageSize = 10;
        /// <summary>
        /// Passed by ref to z_plan.getPlanAll, which sets it to the total matching row count used
        /// to decide on the pager.
        /// </summary>
        private Int32 rows = 0;
        public string strText = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack) return;

            if (Request.QueryString["page"] != null)
            {
                pageIndex = Int32.Parse(util.getRequestValue("page"));
            }

            // Deletion needs both a pId and the TeacherAssistant role. It runs before getPlan so
            // the removed plan is absent from the list that follows.
            if(Request.QueryString["pId"]!=null && UserRoleId==(int)Role.TeacherAssistant)
            {
                int pId=util.toInt(util.getRequestValue("pId"));
                delePlan(pId,UserCompanyId);
            }
            string where = "";
            // A TeacherAssistant gets an empty where clause. Other roles get a condition on their
            // own uId or on pStutas 2.
            if(UserRoleId!=(int)Role.TeacherAssistant)
                where=" and uId="+UId+" or pStutas=2";
            getPlan(pageIndex, pageSize, ref rows, UserCompanyId,where);
        }

        private void delePlan(int pId, int companyId)
        {
            // delePlan returns a count; the success message is set only when it is positive,
            // otherwise bgMsgs is left untouched.
            int index=z_plan.delePlan(pId,companyId);
            if (index>0)
                bgMsgs.Value = "删除成功";
        }
        private void getPlan(int index, int size, ref int rows, int companyId,string where)
        {
            DataTable dt = z_plan.getPlanAll(index, size, ref rows, companyId,where);
            StringBuilder strb = new StringBuilder();
            if (dt.Rows.Count > 0)
            {
                // Row number shown in the first column; it restarts at 1 on every page rather than
                // continuing across pages.
                int i = 1;
                foreach (DataRow row in dt.Rows)
                {
                     string pId=row["pId"].ToString();
                    strb.Append("<dd style='width: 5.2%; _width:4.8%;'>" + i + "</dd>\n");
                    strb.Append("<dd style='width: 27%;'>" + HttpUtility.HtmlEncode(row["pName"].ToString()) + "</dd>\n");
                    strb.Append("<dd style='width: 10%;'>" + convertType(row["pType"].ToString()) + "</dd>\n");
                    strb.Append("<dd style='width: 12%;'><a href='/User/uMain.aspx?uId=" + row["uId"].ToString() + "'>" + HttpUtility.HtmlEncode(row["uReal"].ToString()) + "</a></dd>\n");
                    strb.Append("<dd style='width: 7%;'>" + convertString(row["pStutas"].ToString()) + "</dd>\n");
                    strb.Append("<dd style='width: 12%;'><a href='/User/uMain.aspx?uId=" + row["pExam_uId"].ToString() + "'>" + HttpUtility.HtmlEncode(row["pExam_uReal"].ToString()) + "</a></dd>\n");
                    strb.Append("<dd style='width: 13%;'>" + util.format(row["pExam_Date"].ToString(),"d") + "</dd>\n");
                    // Default action cell: only the view link is clickable, and edit and delete
                    // appear as plain text. Only a TeacherAssistant gets more.
                    string message = "<a href='###' onclick=veiwMarkPlan("+pId+",0)>查看</a> | 编辑 | 删除";
                    if (UserRoleId == (int)Role.TeacherAssistant)
                    {
                        // For a TeacherAssistant, a pending plan (status "0") can be viewed,
                        // edited and deleted. Any other status loses the edit link.
                        if(row["pStutas"].ToString().Equals("0"))
                            message="<a href='###' onclick=veiwMarkPlan("+pId+",0)>查看</a> | <a href='add_plan.aspx?pId="+pId+"'>编辑</a> | <a href='###' onclick=deleProgram_id("+pId+")>删除</a>";
                        else
                            message = "<a href='###' onclick=veiwMarkPlan(" + pId + ",0)>查看</a> | 编辑 | <a href='###' onclick=deleProgram_id(" + pId + ")>删除</a>";
                    }
                    strb.Append("<dd style='width: 12.8%;'>" + message+ "</dd>\n");
                    i++;
                }
            }
            else
            {
                strb.Append("<dd style='width: 5.2%; _width:4.8%;'></dd>\n");
                strb.Append("<dd style='width: 90%;color:red'>没有找到可用的数据</dd>\n");
            }
            strText = strb.ToString();
            // Pager appears only when the total exceeds one page: rows 25 with size 10 shows it,
            // rows 10 does not.
            if (rows > size)
                pages.showPage(rows, index, size, "manPlan.aspx", "");
        }

        /// <summary>
        /// Status text: "1" gives 已通过 and "2" gives 不通过. Any other value, including "0", falls back
        /// to 待审.
        /// </summary>
        private string convertString(string v)
        {
            string s = "待审";
            if (v.Equals("1")) s = "已通过";
            if (v.Equals("2")) s = "不通过";
            return s;
        }
        /// <summary>
        /// Type text: "1" monthly, "2" quarterly, "3" yearly. Any other value, including "0", falls
        /// back to weekly (周度).
        /// </summary>
        private string convertType(string v)
        {
            string s = "周度";
            if (v.Equals("1")) s = "月度";
            if (v.Equals("2")) s = "季度";
            if (v.Equals("3")) s = "年度";
            return s;
        }

        protected void Button1_ServerClick(object sender, EventArgs e)
        {
            // strText is filled only here on postbacks, so an empty keyword returns with strText
            // left empty for this request.
            string keyword = util.protectString(bgName.Value.ToString());
            if (string.IsNullOrEmpty(keyword))
                return;
            string where = " and pName like '%" + keyword + "%'";
            // Unlike Page_Load, this role filter wraps the uId-or-status condition in parentheses
            // before appending it after the name filter.
            if (UserRoleId != (int)Role.TeacherAssistant)
                where += " and (uId=" + UId + " or pStutas=2)";
            getPlan(pageIndex, pageSize, ref rows, UserCompanyId,where);
        }
    }
}
