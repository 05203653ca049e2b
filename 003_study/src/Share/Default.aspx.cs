/*
 * Lists the company's shared files one page at a time, with download links for every user and
 * delete links plus Button2 for teacher assistants. On the first request Page_Load builds the list
 * and then handles a delete request given as sId. A delete removes the file on disk before the
 * database record. Button1_ServerClick runs the listing again with a title filter on postback, and
 * the rows go into strText for the markup.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.IO;
using System.Text;
using studyBLL;
using studyBLL.command;
using FredCK.FCKeditorV2;

namespace study.Share
{
    public partial class Default : studyBLL.command.pageWeb
    {
        string companyFile = "";
        /// <summary>
        /// Set to 0 on every request, so a search postback always starts at the first page.
        /// </summary>
        int pageIndex = 0;
        int pageSize = 10;
        int rows = 0;
        public string strText = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request.QueryString["page"] != null)
                {
                    pageIndex = int.Parse(util.getRequestValue("page"));
                }
                getShare(pageIndex, pageSize, ref rows, UserCompanyId, "");

                // A delete is carried out only for teacher assistants, the same role that sees the
                // delete links.
                if (Request.QueryString["sId"] != null && UserRoleId == (int)Role.TeacherAssistant)
                {
                    int sId = util.toInt(util.getRequestValue("sId"));
                    deleShareById(UserCompanyId,sId);
                }

                if (UserRoleId == (int)Role.TeacherAssistant)
                {
                    Button2.Visible = true;
                }
            }
        }
        private void deleShareById(int companyId,int sId)
        {
            // The stored URL is looked up from the record, so the file has to be removed before
            // deleShareById deletes that record.
            deleShare(companyId,sId);

            int i = z_share.deleShareById(companyId,sId);
            if (i > 0) bgMsgs.Value = "删除成功";
        }
        private void deleShare(int companyId,int sId)
        {
            string url = z_share.getUrl(companyId,sId);
            if (string.IsNullOrEmpty(url)) return;
            // MapPath turns the stored virtual URL into a physical path, and File.Delete raises no
            // error when the file is already gone.
            string fPath = Server.MapPath(url);
            if (string.IsNullOrEmpty(fPath)) return;
            File.Delete(fPath);
        }
        /// <summary>
        /// where is added to the query as an extra condition that begins with " and"; an empty
        /// string lists every file.
        /// </summary>
        private void getShare(int pageIndex, int pageSize, ref int rows, int companyId, string where)
        {
            DataTable dt = z_share.getShare(pageIndex, pageSize, ref rows, companyId, where);
            StringBuilder cstr = new StringBuilder();
            
            if (dt.Rows.Count > 0)
            {
                int i = 1;
                foreach (DataRow dr in dt.Rows)
                {
                    cstr.Append("<tr class='booklistTr'>");
                    cstr.Append("<td style='width: 8%; _width:8%;' class='booklistTd'>" + i + "</td>\n");
                    cstr.Append("<td style='width: 47%;' class='booklistTd'>" + HttpUtility.HtmlEncode(dr["sTitle"].ToString()) + "</td>\n");

                    cstr.Append("<td style='width: 10%;' class='booklistTd'>" + dr["sSize"].ToString() + "</td>\n");
                    cstr.Append("<td style='width: 10%;' class='booklistTd'>" + dr["sCount"].ToString() + "</td>\n");
                    cstr.Append("<td style='width: 15%;' class='booklistTd'>" + dr["sDateTime"].ToString() + "</td>\n");

                    // The delete link calls the client deleShare function with the id, and
                    // downloads go through sDown.aspx for every role.
                    if (UserRoleId == (int)Role.TeacherAssistant)
                    {
                        cstr.Append("<td style='width: 10%;' class='booklistTd'><a href='###' onclick='deleShare(" + dr["sId"].ToString() + ")'>删除</a>&nbsp;┊&nbsp;<a href='sDown.aspx?sId=" + dr["sId"].ToString() + "'>下载</a></td>\n");
                    }
                    else
                        cstr.Append("<td style='width: 10%;' class='booklistTd'><a href='sDown.aspx?sId=" + dr["sId"].ToString() + "'>下载</a></td>\n");
                    i++;

                    cstr.Append("</tr>");
                }
            }
            else
            {
                cstr.Append("<tr class='booklistTr'>");
                cstr.Append("<td style='width: 8%; _width:8%;'></td>\n");
                cstr.Append("<td style='width: 92%;color:red;' colspan='5'>学校暂无资料共享</td>\n");
                cstr.Append("</tr>");
            }
            strText = cstr.ToString();
            // The pager appears only when there are more than pageSize rows, and no filter is
            // carried into its links.
            if (rows > pageSize) pages.showPage(rows, pageIndex, pageSize, "Default.aspx", "");
        }

        protected void Button1_ServerClick(object sender, EventArgs e)
        {
            string wPar = util.protectString(bgText.Value.ToString());
            if (string.IsNullOrEmpty(wPar)) return;
            // Search text "abc" becomes the condition " and sTitle like '%abc%'", which limits the
            // list to titles containing that text.
            getShare(pageIndex, pageSize, ref rows, UserCompanyId, " and sTitle like '%" + wPar + "%'");
        }
    }
}
