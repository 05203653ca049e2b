/*
 * On the first request, shows a course's comment text in the showCom element, looked up by the cId
 * query value.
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
using studyBLL;

namespace study.Course
{
	public partial class cApplyLook : pageWeb
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			if (IsPostBack)
				return;
			//修改
			if (Request.QueryString["cId"] != null)
			{
				int cId =   int.Parse(util.getRequestValue("cId") );
				//调用方法获取课程信息
				getCourseInfo( cId );
			}
		}
        //根据课程ID获取课程信息
		private void getCourseInfo( int cId ) {
			DataTable dt = z_course.getCourseById( cId );
			if( dt.Rows.Count>0 ){
				// If several rows come back, each one overwrites showCom, so the last row's
				// comment shows. The text is inserted as HTML after four non-breaking spaces.
				foreach (DataRow row in dt.Rows) {
					//课程内容
					showCom.InnerHtml = "&nbsp; &nbsp;&nbsp; &nbsp;" +   row["cComment"].ToString();
				}
			}
        }
	}
}
