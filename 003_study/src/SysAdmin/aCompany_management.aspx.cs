/*
 * Lists companies for the system admin a page at a time, and deletes one when a cId is in the
 * query string. Page_Load reads the page number and runs any delete before calling getCompany, so
 * the list it renders already leaves out the removed company. getCompany writes one row of markup
 * per company into the public builder and gives the total row count to the showdata pager when
 * there is more than one page.
 */
using System;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI.HtmlControls;
using studyBLL;
using studyBLL.command;

namespace study.SysAdmin
{
    public class aCompany_management : sysWeb
    {
        protected HtmlForm form1;
        protected studyWeb.Control.Page showdata;
        protected HtmlInputHidden bgMsgs;
        public StringBuilder builder;

        /// <summary>
        /// sizePage fixes ten rows per page, and indexPage changes only when the query carries a
        /// page value. getCompanyList fills rows through its out parameter, and whereStr stays
        /// empty, so no filter is applied.
        /// </summary>
        int indexPage = 0, sizePage = 10;
        int rows;
        string whereStr = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Request.QueryString["page"]))
            {
                string page = Request.QueryString["page"];
                if (Regex.IsMatch(page, @"\d+"))
                {
                    indexPage = int.Parse(page);
                }
            }
            //删除操作
            if (Request.QueryString["cId"] != null)
            {
                int cid = int.Parse(Request.QueryString["cId"].ToString());
                z_compayinfo.deleCompanyById(cid);
                // bgMsgs is a hidden input, so this message goes back to the browser with the
                // rendered page.
                bgMsgs.Value = "删除成功";
            }
            getCompany();
        }
        private void getCompany()
        {
            builder = new StringBuilder();
            DataTable dtAll = z_compayinfo.getCompanyList(indexPage, sizePage, out rows, whereStr).Tables[0];
            for (int i = 0; i < dtAll.Rows.Count; i++)
            {
                // The number is i + 1 within the current page, so it starts again at 1 on every
                // page.
                builder.Append("<dd style='width:7.2%;'>" + (i + 1) + "</dd>");
                builder.Append("<dd style='width:17.9%;'>" + HttpUtility.HtmlEncode(dtAll.Rows[i]["cName"].ToString()) + "</dd>");
                builder.Append("<dd style='width:12%;'>" + HttpUtility.HtmlEncode(dtAll.Rows[i]["cLinkMan"].ToString()) + "</dd>");
                builder.Append("<dd style='width:15%;'>" + HttpUtility.HtmlEncode(dtAll.Rows[i]["cEmail"].ToString()) + "</dd>");
                builder.Append("<dd style='width:15%;'>" + DateTime.Parse(dtAll.Rows[i]["cDate"].ToString()).ToString("yyyy-MM-dd") + "</dd>");
                // These links and the edit and delete links all carry this row's cId, so the
                // target page or the deleteCompany script acts on this company.
                builder.Append("<dd style='width:10%;'><a href='aManagers.aspx?cId=" + dtAll.Rows[i]["cId"].ToString() + "'>进入</a></dd>");
                builder.Append("<dd style='width:10%;'><a href='aMenusSet.aspx?cId=" + dtAll.Rows[i]["cId"].ToString() + "&type=select'>进入</a></dd>");
                builder.Append("<dd style='width:12%;'><a title='修改企业的信息' href='aRegis_company.aspx?cId=" + dtAll.Rows[i]["cId"] + "'>修改</a> | <a title='删除该企业' href='###' onclick='deleteCompany(" + dtAll.Rows[i]["cId"] + ")' >删除</a></dd>");
            }
            // The pager appears only when the total exceeds one page: rows = 10 shows none, and
            // rows = 11 shows it.
            if (rows > sizePage) showdata.showPage(rows, indexPage, sizePage, "aCompany_management.aspx", "");
        }
    }
}
