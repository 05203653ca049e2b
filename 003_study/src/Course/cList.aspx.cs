/*
 * Lists the current user's courses of one type, page by page, and reruns the list with a
 * course-name filter when the search button posts back. On first load, Page_Load reads ctype and
 * page from the query string. On postback, Button1_ServerClick reads ctype again. Both paths go
 * through getList, which fills strText with the markup built by z_course and shows the pager only
 * when the row count is larger than the page size.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using studyWeb.Control;
using studyBLL.command;
using studyBLL;
namespace study.Course
{
    public partial class cList : pageWeb
    {
        private int pageIndex = 0;
        private int pageSize = 10;
        private int rows = 0;
        /// <summary>
        /// Stays 1 when the query string has no ctype; type 2 also changes the heading text and the
        /// banner image.
        /// </summary>
        private int ctype = 1;
        public string strText = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request.QueryString["ctype"] != null)
                {
                    ctype = int.Parse(studyBLL.command.util.getRequestValue("ctype"));
                    if (ctype == 2)
                    {
                        titles.InnerText = "实时课堂";
                        imageShow.Style.Value = "float: left; width: 170px; padding-left: 30px; height: 30px; background: url(../images/background/ClassRoom.gif) no-repeat;";
                    }
                }
                if (Request.QueryString["page"] != null)
                {
                    pageIndex = int.Parse(studyBLL.command.util.getRequestValue("page"));
                }
                getList(UId, ctype, pageIndex, pageSize, ref rows, "");
            }
        }

        protected void Button1_ServerClick(object sender, EventArgs e)
        {
            if (Request.QueryString["ctype"] != null) ctype = int.Parse(util.getRequestValue("ctype"));
            string bgValues = util.protectString(bgText.Value.ToString().Trim());
            if (string.IsNullOrEmpty(bgValues)) return;
            // Each request starts with pageIndex at 0, and this handler does not read page, so a
            // search always shows its first page.
            getList(UId, ctype, pageIndex, pageSize, ref rows, " and c.cName like '%" + bgValues + "%' ");
        }

        private void getList(int uId, int ctId, int indexPage, int sizePage, ref int rows, string where)
        {
            strText = z_course.getCourseByUid_ctId(uId, ctId, indexPage, sizePage, ref rows, where);
            // rows is filled through ref by the call above. For example, 25 rows with size 10
            // shows the pager, while 10 rows does not. The pager links carry ctype along.
            if (rows > sizePage)
                pages.showPage(rows, indexPage, sizePage, "cList.aspx", "&ctype=" + ctype);
        }
    }
}
