/*
 * Lists the courses recommended to the current user, one page at a time. Page_Load reads the page
 * number. getRecomList fetches that slice and gets the total row count back through a ref
 * parameter. It renders each course as a row of dd cells into strText and shows the pager only
 * when the total exceeds one page.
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

namespace study.Course
{
    public class cRecomList : pageWeb
    {
        protected HtmlForm form1;
        protected HtmlGenericControl titles;
        protected studyWeb.Control.Page pages;

        private int pageIndex = 0;          //页数
        private int pageSize = 10;          //指定每页显示条数
        /// <summary>
        /// The query fills this with the total across all pages, not just the current slice.
        /// </summary>
        private int rows = 0;               //查询到的总行数

        public string strText = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack) return;

            if (Request.QueryString["page"] != null)
            {
                pageIndex = int.Parse(util.getRequestValue("page"));
            }
            getRecomList(UserCompanyId, UId, pageIndex, pageSize, ref rows);
        }

        #region 获取课程推荐信息
        private void getRecomList(int companyId, int uId, int index, int size, ref int rows)
        {
            DataTable results = z_course.getCourseRecommend(companyId, uId, index, size, ref rows).Tables[0];
            StringBuilder sbn = new StringBuilder();
            if (results.Rows.Count > 0)
            {
                int i = 1;
                foreach (DataRow item in results.Rows)
                {
                    string str = "实时课堂";
                    // cType "1" selects the on-demand label; every other value, including empty,
                    // keeps the live-class label.
                    if (item["cType"].ToString().Equals("1")) str = "课件点播";
                    // i starts at 1 on each request, so page 2 also numbers its rows 1 to 10.
                    sbn.Append("<dd style='width: 7.3%; _width:7.0%;'>" + i + "</dd>\n");
                    sbn.Append("<dd style='width: 30%;'><a href='###' onclick=applyLook(" + item["cId"].ToString() + ")>" + HttpUtility.HtmlEncode(item["cName"].ToString()) + "</a></dd>\n");
                    sbn.Append("<dd style='width: 10%;'>" + HttpUtility.HtmlEncode(item["uRealName"].ToString()) + "</dd>\n");
                    sbn.Append("<dd style='width: 15%;'>" + str + "</dd>\n");
                    sbn.Append("<dd style='width: 15%;'>" + util.GetStandardDate(item["cStartTime"].ToString()) + "</dd>");
                    // The name is URL-encoded here because it becomes a quoted argument in the
                    // applyCourse script call; the visible name above is HTML-encoded instead.
                    string courseName = HttpUtility.UrlEncode(item["cName"].ToString());
                    sbn.Append("<dd style='width: 22%;'><a href='###' onclick=applyCourse(" + item["cId"].ToString() + ",'" + courseName +"')>申请学习</a></dd>");
                    i++;
                }
            }
            else
            {
                // With no recommended courses, a blank number cell and a red notice fill the list.
                sbn.Append("<dd style='width: 7.3%; _width:7.0%;'></dd>\n");
                sbn.Append("<dd style='width: 92%;color:red;'>学校暂无推荐的新课程，请联系管理员。</dd>\n");
            }
            strText = sbn.ToString();
            // With pageSize 10, a total of 25 rows shows the pager, while a total of exactly 10
            // does not.
            if (rows > pageSize) pages.showPage(rows, pageIndex, pageSize, "cRecomList.aspx", "");
        }
        #endregion
    }
}
