/*
 * Lets a TeacherAssistant add or rename a class (班级) in their company; on first load, any other
 * role is redirected to the home page. When sId is in the query, the class's current name is
 * loaded and the button is relabelled "修改". The submit handler uses that label to choose update
 * over add, and it ignores a name that is empty after trimming.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using studyBLL.command;
using studyWeb.Control;
using studyBLL;

namespace study.Department
{
	public partial class addSection : pageWeb
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			if (IsPostBack)
				return;

			if( UserRoleId!=(int)Role.TeacherAssistant )  Response.Redirect( "../Initial/myHome.aspx" );

			//修改
			if (Request.QueryString["sId"] != null)
			{
				int s_id =  util.toInt( Request.QueryString["sId"].ToString() );
					//调用方法获取班级信息
					getSectionById(s_id,UserCompanyId);
				
					bgSubmit.Text = "修改";
			}
		}
        //根据班级ID获取班级信息
		private void getSectionById(int sId,int companyId)
		{
			// sId is an int, so the fragment reads like " and sId=7" and selects that class within
			// the company.
			DataTable dt = z_section.getSection(companyId, " and sId="+sId+"");
			if( dt.Rows.Count>0 ){
					// Only the first matching row is used.
					bgCName.Value = dt.Rows[0]["sName"].ToString();
			}
        }
		protected void bgSubmit_Click(object sender, EventArgs e)
		{
			string bgCName_N = bgCName.Value.ToString().Trim();
			if (string.IsNullOrEmpty(bgCName_N))
				return;

			if (bgSubmit.Text.ToString().Equals("修改"))
			{
				int sId = util.toInt( Request.QueryString["sId"].ToString() );
				int ret = z_section.updateSection( sId, UserCompanyId, bgCName_N );
				// The message is shown only when the update reports more than zero affected rows.
				if (ret > 0)  bgMsgs.Value  = "修改成功";
			}
			else
			{
				int ret = z_section.addSection( UserCompanyId,bgCName_N );
				if( ret>0 )  bgMsgs.Value  = "增加成功";
			}
		}

	}
}
