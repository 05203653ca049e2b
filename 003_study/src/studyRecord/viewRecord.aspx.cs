/*
 * Lists one user's study records in the company as paged HTML rows in strText and lets a
 * TeacherAssistant delete records. On first load, Page_Load reads the page number, takes the
 * target user from u when t is present (forcing the current user for other roles), and deletes a
 * record when srId is given and the role allows it. It then lists that user's records whose stType
 * is not 3. The search postback rebuilds the same filter with a cName match. The pager link
 * carries t=1 and u, so later pages keep the same user.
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

namespace study.studyRecord
{
	public partial class viewRecord : pageWeb
	{
		protected string strText = "";
		private int pageIndex = 0;
		private int pageSize = 10;
		private int rows = 0;

		/// <summary>
		/// Stays 0 when t is absent, so the listing then filters on uId=0.
		/// </summary>
		private int uId = 0;


		protected void Page_Load(object sender, EventArgs e) {
			if (IsPostBack)
				return;
			//分页处理
			if (Request.QueryString["page"] != null)  {
				// int.Parse throws when the page value is not numeric.
				pageIndex = int.Parse( util.getRequestValue("page") );
			}
			//查询指定用户的学习记录
			if( Request.QueryString["t"] != null )  {
				// When t is present, u is also expected; its value goes through util.toInt.
				uId =util.toInt( Request.QueryString["u"].ToString() );
				if( UserRoleId!=(int)Role.TeacherAssistant )  uId=UId;//非管理员只查看本人记录
			}
			//删除记录
			if( Request.QueryString["srId"] != null && UserRoleId==(int)Role.TeacherAssistant ) {
				int srid = util.toInt( Request.QueryString["srId"].ToString() );
				// useId goes back to the client in bgVSid after a successful delete.
				int usId = util.toInt( Request.QueryString["useId"].ToString() );
				deleRecord( srid,UserCompanyId,usId);
			}
			// The uId value, already restricted by role, plus the exclusion of stType 3, form the
			// base filter for both listing and search.
			string where = " and uId="+uId + " and stType!=3";
			getRecord( pageIndex, pageSize, ref rows,UserCompanyId,where,uId );
		}
		//删除学习记录
		private void deleRecord( int srId,int companyId,int usid ){
			// The message and bgVSid are set only when the delete reports more than zero affected
			// rows.
			int ret = z_studyRecord.deleRecord(srId,companyId);
			if (ret > 0)  {
				bgMsgs.Value  = "删除成功";
				bgVSid.Value = usid.ToString();
			}
		}
		//获取学习记录
		private void getRecord(int index, int size, ref int rows,int companyId,string where,int uId)  {
			DataTable dt = z_studyRecord.getStudyRecode(index, size, ref rows,companyId,where);

			StringBuilder strBuilder = new StringBuilder();


			if (dt.Rows.Count > 0) {
				int i = 1;
				foreach (DataRow row in dt.Rows) {
					strBuilder.Append("<tr class='booklistTr'>");
					// i numbers rows from 1 within the current page only.
					strBuilder.Append("<td style='width: 8%;_width:8.0%;' class='booklistTd'>" + (i) + "</td>\n");
					strBuilder.Append("<td style='width: 34%;' class='booklistTd'>" + HttpUtility.HtmlEncode(row["cName"].ToString()) + "</td>\n");
					strBuilder.Append("<td style='width: 12%;' class='booklistTd'>" + (row["stCount"].ToString()) + " 次</td>\n");
					strBuilder.Append("<td style='width: 19%;' class='booklistTd'>" + (row["stTime"].ToString()) + "</td>\n");
					strBuilder.Append("<td style='width: 15%;' class='booklistTd'><a href='/User/uMain.aspx?uId=" + row["uId"]+ "'>" + HttpUtility.HtmlEncode(Convert.ToString(row["uReal"])) + "</a></td>\n");
					// stId and uId are written unquoted into the JavaScript call; for other roles
					// this link is replaced with one that calls deleStudyRecode_no and passes no
					// ids.
					string del = "<a href='###' onclick='deleStudyRecode("+row["stId"]+","+row["uId"]+")'>删除</a>";
					//不是管理员
					if( UserRoleId!=(int)Role.TeacherAssistant ) del="<a href='###' onclick='deleStudyRecode_no()'>删除</a>";
					strBuilder.Append("<td style='width: 12%;' class='booklistTd'>" +del + "</td>\n");

					i++;
					strBuilder.Append("</tr>");
				}
			} else {
				strBuilder.Append("<tr class='booklistTr'>");
                strBuilder.Append("<td style='width:8%;_width:8%;'></td>\n");
				strBuilder.Append("<td style='width: 92%;color:red' colspan='5'>没有找到学习记录</td>\n");
				strBuilder.Append("</tr>");
			}
			// Paging appears only when the total row count exceeds the page size, and each page
			// link repeats t=1 and the same u.
			strText = strBuilder.ToString();

			//存在分页的情况下：可能情况1：首页，最后页
			if( rows > size )   pages.showPage( rows, index, size, "viewRecord.aspx","&t=1&u="+uId);
		}
		//获取搜索关键词
		protected void Button1_ServerClick(object sender, EventArgs e) {
			// Page_Load skips page parsing on postback, so a search always shows its first page.
			string scan_name = util.protectString(bgText_Scan.Value.ToString().Trim());
			if (string.IsNullOrEmpty(scan_name))  return;
			//查询指定用户的学习记录
			if( Request.QueryString["t"] != null )  {
				// uId is recomputed here because a new page instance starts with the field at 0 on
				// every request, including postbacks.
				uId =util.toInt( Request.QueryString["u"].ToString() );
				if( UserRoleId!=(int)Role.TeacherAssistant )  uId=UId;//非管理员只查看本人记录
			}
			// scan_name is passed through util.protectString before being placed inside the LIKE
			// pattern.
			string where = " and cName like '%"+scan_name+"%' and uId="+uId+ " and stType!=3";
			getRecord( pageIndex, pageSize, ref rows,UserCompanyId,where,uId );
		}
	}
}
