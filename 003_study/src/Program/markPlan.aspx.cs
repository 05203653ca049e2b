/*
 * Shows the company's plans waiting for review, in pages of ten, each with a 审核 link that opens
 * veiwMarkPlan in mode 1. Students are redirected home on first load. Page_Load limits the list to
 * pStutas 0. getPlan renders rows into strText and shows the pager. Button1_ServerClick repeats
 * the listing with a name filter.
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
    public class markPlan : pageWeb
    {
        protected HtmlForm form1;
        protected HtmlGenericControl titles;
        protected HtmlGenericControl imageShow;
        protected HtmlInputText bgName;
        protected HtmlInputButton Button1;
        protected studyWeb.Control.Page pages;
        protected HtmlInputHidden bgMsgs;

        private Int32 pageIndex = 0;
        private Int32 pageSize = 10;
        private Int32 rows = 0;
        public string strText = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack) return;
            // Response.Redirect with one argument ends the response, so a student never reaches
            // the listing below.
            if (UserRoleId == (int)Role.Student)
                Response.Redirect("../Initial/myHome.aspx");
            if (Request.QueryString["page"] != null)
            {
                pageIndex = Int32.Parse(util.getRequestValue("page"));
            }
            // Only pending plans (pStutas 0) form the review queue.
            string where=" and pStutas=0";
            getPlan(pageIndex, pageSize, ref rows, UserCompanyId,where);
        }
        
        private void getPlan(int index, int size, ref int rows, int companyId,string where)
        {
            DataTable dt = z_plan.getPlanAll(index, size, ref rows, companyId,where);
            StringBuilder strb = new StringBuilder();
            if (dt.Rows.Count > 0)
            {
                int i = 1;
                foreach (DataRow row in dt.Rows)
                {
                    string pId=row["pId"].ToString();
                    strb.Append("<dd style='width: 8.3%; _width:8.0%;'>" + i + "</dd>\n");
                    strb.Append("<dd style='width: 36%;'>" + HttpUtility.HtmlEncode(row["pName"].ToString()) + "</dd>\n");
                    strb.Append("<dd style='width: 12%;'><a href='/User/uMain.aspx?uId=" + row["uId"].ToString() + "'>" + HttpUtility.HtmlEncode(row["uReal"].ToString()) + "</a></dd>\n");
                    strb.Append("<dd style='width: 22%;'>" + HttpUtility.HtmlEncode(row["pYtrainDate"].ToString()) + "</dd>\n");
                    strb.Append("<dd style='width: 11%;'>" + convertString(row["pStutas"].ToString()) + "</dd>\n");
                    // The second veiwMarkPlan argument is 1 here; the view link in manPlan passes
                    // 0.
                    strb.Append("<dd style='width: 10%;'><a href='###' onclick='veiwMarkPlan(" + pId + ",1)'>审核</a></dd>\n");
                    i++;
                }
            }
            else
            {
                strb.Append("<dd style='width: 8.3%; _width:8.0%;'></dd>\n");
                strb.Append("<dd style='width: 90%;color:red'>没有找到可用的数据</dd>\n");
            }
            strText = strb.ToString();
            // Same pager rule as manPlan: shown only when the total row count exceeds pageSize.
            if (rows > size)
                pages.showPage(rows, index, size, "markPlan.aspx", "");
        }

        /// <summary>
        /// Same mapping as in manPlan: "1" 已通过, "2" 不通过, anything else 待审.
        /// </summary>
        private string convertString(string v)
        {
            string s="待审";
            if (v.Equals("1")) s = "已通过";
            if (v.Equals("2")) s = "不通过";
            return s;
        }

        protected void Button1_ServerClick(object sender, EventArgs e)
        {
             string keyword = util.protectString(bgName.Value.ToString());
            if (string.IsNullOrEmpty(keyword))
                return;
             string where = " and pName like '%" + keyword + "%'";
             // A TeacherAssistant's search has no status condition, so it matches plans of any
             // status by name. Other roles stay limited to pending plans.
             if (UserRoleId != (int)Role.TeacherAssistant)
                 where += " and pStutas=0";
            getPlan(pageIndex, pageSize, ref rows, UserCompanyId, where);
        }
    }
}
