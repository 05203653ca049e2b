/*
 * Renders the company's teachers as radio buttons and also handles an "add" request that assigns a
 * student to a teacher. Page_Load reads an optional student id and name and the currently assigned
 * teacher id from the query, then builds builder on every request. When type=add arrives with all
 * four parameters, any existing record for that student is replaced by a new one, and "True" is
 * written as the whole response. Each radio value packs the student id, student name, teacher id
 * and teacher name, joined by '|'.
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
using System.Text.RegularExpressions;
using System.Text;
namespace study.keep
{
	public partial class showAllTeacher : pageWeb
	{
		/// <summary>
		/// uid and utid stay 0 when their query values are missing or contain no digit.
		/// </summary>
		int uid;
		int utid;
		string realName;
		/// <summary>
		/// Fixed to the Teacher role, so only teacher accounts are listed.
		/// </summary>
		private int rid=(int)Role.Teacher;
		public StringBuilder builder;
		protected void Page_Load(object sender, EventArgs e)
		{
			if(!string.IsNullOrEmpty(Request.QueryString["uid"])&&!string.IsNullOrEmpty(Request.QueryString["uRName"])){
				string uid=Request.QueryString["uid"];
				if(Regex.IsMatch(uid,@"\d+")){
					this.uid=int.Parse(uid);
				}
				this.realName=Request.QueryString["uRName"];
			}
			if(!string.IsNullOrEmpty(Request.QueryString["utId"])){
				string utId=Request.QueryString["utId"];
				if(Regex.IsMatch(utId,@"\d+")){
					this.utid=int.Parse(utId);
				}
			}
			// Built before the add branch, so the teacher query runs even for add requests.
			builder=showAllTea(UserCompanyId);
			if(!string.IsNullOrEmpty(Request["type"])){
				if(Request["type"]=="add"){
					if(!string.IsNullOrEmpty(Request["stuUid"])&&!string.IsNullOrEmpty(Request["stuName"])&&!string.IsNullOrEmpty(Request["tUid"])&&!string.IsNullOrEmpty(Request["tName"])){
						string stuUid=Request["stuUid"];
						string stuName=Request["stuName"];
						string tUid = Request["tUid"];
						string tName=Request["tName"];
						if(Regex.IsMatch(stuUid,@"\d")&&Regex.IsMatch(tUid,@"\d+")){
							bool success=false;
							// If the student already has a record, it is deleted first, and the
							// new one is added only when that deletion succeeds.
							if(z_student_teacher.IsSameRec(int.Parse(stuUid))){
								if( z_student_teacher.DeleteRec(int.Parse(stuUid))) {
									success = z_student_teacher.Add(int.Parse(stuUid), stuName, int.Parse(tUid), tName);
								}
							} else {
								success = z_student_teacher.Add(int.Parse(stuUid), stuName, int.Parse(tUid), tName);
							}
							// On failure nothing is written, and the request falls through to
							// render the full page.
							if(success){
								Response.Write(success);
								Response.Flush();
								Response.End();
							}
						}
					}
				}
			}
		}
		private StringBuilder showAllTea(int cid){
			StringBuilder builder=new StringBuilder();
			DataTable dt=z_userinfo.GetAllTeaRec(cid,rid);
			string ss="";
			for(int i=0;i<dt.Rows.Count;i++){
				// The teacher whose id equals utid gets the checked radio; if utid is 0, no radio
				// is checked unless some teacher's uId is 0.
				if(int.Parse(dt.Rows[i]["uId"].ToString())==utid)
				{
					ss = " checked='checked'";
				} else {
					ss ="";
				}
				string teaName = HttpUtility.HtmlEncode(Convert.ToString(dt.Rows[i]["uRealName"]));
				// With student id 5 and teacher id 8, the value reads like "5|A|8|B", with both
				// names HTML-encoded.
				builder.Append("<input type='radio'"+ss+" name='teacher' value=\""+uid+"|"+HttpUtility.HtmlEncode(realName)+"|"+HttpUtility.HtmlEncode(Convert.ToString(dt.Rows[i]["uid"]))+"|"+teaName+"\"/> "+teaName+"<br/>");
			}
			return builder;
		}
	}
}
