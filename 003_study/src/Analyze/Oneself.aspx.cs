/*
 * Builds the current company's user list as HTML table rows, one page at a time, into strText for
 * the page markup to output. On first load, Page_Load reads the page number from the query and
 * narrows the where-clause to the current user unless the role is TeacherAssistant, then calls
 * getUserInfos. The search button builds the same filter plus a real-name match and calls
 * getUserInfos again. getUserInfos fetches one page from z_analyze, writes either the user rows or
 * a single "no users" row, and shows paging only when the total exceeds one page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using studyBLL.command;
using studyBLL;
using System.Text;

namespace study.Analyze
{
	public partial class Oneself : pageWeb {

		protected string strText = "";
		private int pageIndex = 0;
		private int pageSize = 10;
		private int rows = 0;

		protected void Page_Load(object sender, EventArgs e) {
			if (IsPostBack)
				return;
			//分页处理
			if (Request.QueryString["page"] != null)  {
				// int.Parse throws when the page value is not numeric.
				pageIndex = int.Parse( util.getRequestValue("page") );
			}
			string where = "";
			//非管理员只查询本人信息
			if( UserRoleId!=(int)Role.TeacherAssistant )  where = " and uId="+UId;
			// rows is passed by ref and comes back holding the total matching row count, which
			// drives paging.
			getUserInfos(pageIndex, pageSize, ref rows,UserCompanyId,where);
		}
		//获取用户信息
		private void getUserInfos(int index, int size, ref int rows,int companyId,string where)  {
			DataTable dt = z_analyze.getUserInfo(index, size, ref rows,companyId,where);

			StringBuilder strBuilder = new StringBuilder();


			if (dt.Rows.Count > 0) {
				int i = 1;
				foreach (DataRow row in dt.Rows) {
					string uId = row["uId"].ToString();
					strBuilder.Append("<tr class='booklistTr'>");
					// i numbers rows from 1 within the current page only, so page two also starts
					// at 1.
					strBuilder.Append("<td style='width: 8%;_width:8.0%;'  class='booklistTd'>" + (i) + "</td>\n");
					strBuilder.Append("<td style='width: 20%;' class='booklistTd'><a href='/User/uMain.aspx?uId=" + (uId) +"'>" +  HttpUtility.HtmlEncode(row["uRealName"].ToString()) +"</a></td>\n");
					strBuilder.Append("<td style='width: 15%;' class='booklistTd'>" + (row["uSex"].ToString())+ "</td>\n");
					strBuilder.Append("<td style='width: 19%;' class='booklistTd'>" + util.format(row["uAge"].ToString(), "d")+ "</td>\n");
					strBuilder.Append("<td style='width: 24%;' class='booklistTd'>" + convertTime(row["uLoginTime"].ToString())+ "</td>\n");
					// uId and rId are written unquoted into the JavaScript call, so the row's
					// click handler receives them as literal arguments.
					strBuilder.Append("<td style='width: 13%;' class='booklistTd'><a href='###' onclick='viewOnself("+uId+","+row["rId"]+")'>查看统计</a></td>\n");


					i++;
					strBuilder.Append("</tr>");
				}
			} else {
				strBuilder.Append("<tr class='booklistTr'>");
				strBuilder.Append("<td style='width:8%;'></td>\n");
				strBuilder.Append("<td style='width: 92%;color:red' colspan='5'>没有用户信息</td>\n");
				strBuilder.Append("</tr>");
			}
			strText = strBuilder.ToString();

			// With 25 matching rows and size 10, paging is shown; with exactly 10 rows it is not.
			if( rows > size )   pages.showPage( rows, index, size, "Oneself.aspx","");
		}
		//获取搜索关键词
		protected void Button1_ServerClick(object sender, EventArgs e) {
			// On postback Page_Load returns before reading page, so pageIndex is still 0 and
			// search results always start at the first page.
			string scan_name = util.protectString(bgText_Scan.Value.ToString().Trim());
			if (string.IsNullOrEmpty(scan_name))  return;
			string where = "";
			//非管理员
			if( UserRoleId!=(int)Role.TeacherAssistant )  where = " and uId="+UId;
			where += " and uRealName like '%" + scan_name + "%'";
			getUserInfos(pageIndex, pageSize, ref rows,UserCompanyId,where);
			
		}

		private string convertTime(string time)
		{
			if (string.IsNullOrEmpty(time))
				return "&nbsp;";

			// An empty value becomes a non-breaking space, so the cell is not left blank; any
			// other value is returned unchanged.
			return time;
		}
	}
}
