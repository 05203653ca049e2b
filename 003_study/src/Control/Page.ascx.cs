/*
 * Builds the HTML for a pager bar and stores it in strPage instead of returning it, so callers
 * call showPage and then read the field. Page indices in the links are zero-based while the
 * displayed numbers are one-based. At most three numbered links are shown around the current page,
 * with first/previous and next/last links added when they apply.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;

namespace studyWeb.Control
{
    public class Page : System.Web.UI.UserControl
    {
        /// <summary>
        /// Holds the markup built by the last showPage call and stays empty until then.
        /// </summary>
        public string strPage = "";

        protected void Page_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 页面显示
        /// </summary>
        /// <param name="rows_v">总记录数</param>
        /// <param name="pageIndex_v">页码</param>
        /// <param name="pageSize_v">每页显示的记录数</param>
        /// <param name="pageUrl">URL</param>
        /// <param name="enlarge">其他参数</param>
        public void showPage(int rows_v, int pageIndex_v, int pageSize_v, string pageUrl, string enlarge)
        {
            StringBuilder sb = new StringBuilder();
            int intPageCount = 0;
            int i = 0;
            int j = 0;
            // Total pages is the ceiling of rows over page size; for example, 25 rows at 10 per
            // page leaves remainder 5, so 2 + 1 = 3 pages. pageSize_v must be nonzero or the
            // modulo throws.
            if ((rows_v % pageSize_v) == 0)
            {
                intPageCount = rows_v / pageSize_v;
            }
            else
            {
                intPageCount = rows_v / pageSize_v + 1;
            }
            int prePageIndex = pageIndex_v - 1;
            int nextPageIndex = pageIndex_v + 1;
            int pageEndIndex = intPageCount - 1;
            sb.Append("<div class='fy_p'><div class='tac'>");

            if (pageIndex_v != 0)
            {
                sb.Append("<a href='" + pageUrl + "?page=0" + enlarge + "' class='fy' style='padding: 5px 10px 3px 10px;' onfocus='this.blur();'>首页</a>");///首页
                sb.Append(" <a href='" + pageUrl + "?page=" + prePageIndex + enlarge + "' class='fy' onfocus='this.blur();'>&#171; 上一页</a>");///前一页
            }
            // From page index 2 on, the window starts one before the current page; for example,
            // index 4 shows indices 3, 4 and 5, labelled 4, 5 and 6. Indices 0 and 1 start the
            // window at 0.
            if (pageIndex_v >= 2)
            {
                j = pageIndex_v - 1;
            }
            for (i = 0; j < intPageCount; ++i, ++j)
            {
                if (i > 2)
                {
                    break;
                }

                int pageView = j + 1;
                if (pageIndex_v == j)
                {
                    sb.Append(" <a class='fy2' onfocus='this.blur();'>" + pageView + "</a>");///当前页
                }
                else//当前页不等于循环变量
                {
                    sb.Append(" <a href='" + pageUrl + "?page=" + j + enlarge + "' class='fy' onfocus='this.blur();'>" + pageView + "</a>");///非当前页

                }
            }
            // Next and last links are left out only when the current index is the final one, for
            // example index 2 of 3 pages.
            if (nextPageIndex != intPageCount)
            {
                sb.Append("<a href='" + pageUrl + "?page=" + nextPageIndex + enlarge + "' class='fy' onfocus='this.blur();'>下一页 &#187;</a>");///下一页
                sb.Append(" <a href='" + pageUrl + "?page=" + pageEndIndex + enlarge + "' class='fy' style='padding: 5px 10px 3px 10px;'  onfocus='this.blur();'>末页</a>");///尾页
            }
            sb.Append(" </div></div>");
            strPage = sb.ToString();

        }
    }
}
