/*
 * Serves two kinds of request. Given a tid containing a digit, it lists that teacher's students as
 * checkboxes in builder for the markup. Given type=delete, it removes the student-teacher records
 * named in checkVal and writes the result as the whole response.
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
	public partial class showAllStudent : pageWeb
	{
		/// <summary>
		/// Stays null when no tid with a digit is given.
		/// </summary>
		public StringBuilder builder;
		protected void Page_Load(object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(Request.QueryString["tid"]))
			{
				string tid = Request.QueryString["tid"];
				if (Regex.IsMatch(tid, @"\d"))
				{
					int tId = int.Parse(tid);
					builder = ShowAllStu( tId );
				}
			}
			if (!string.IsNullOrEmpty(Request["type"]) && (Request["type"] == "delete")) {
				if (!string.IsNullOrEmpty(Request["checkVal"])) {
					string val = Request["checkVal"];
					// checkVal holds comma-separated uId|tid items as rendered by ShowAllStu, and
					// only the part before the bar is used. For example, 5|2,7|2 deletes records
					// for students 5 and 7.
					string[] arr = val.Split(',');
					bool success =false;
					foreach (string el in arr) {
						string[] de = el.Split('|');
						int uId = int.Parse(de[0]);
						success = z_student_teacher.DeleteRec( uId );

					}
					// success reflects only the last item's delete. When it is false, nothing is
					// written and the normal page renders.
					if (success) {
						Response.Write(success);
						Response.Flush();
						Response.End();
					}
				}
			}
		}
		private StringBuilder ShowAllStu(int tid) {
			StringBuilder builder = new StringBuilder();
			DataTable dt = z_student_teacher.GetAllStu( tid );
			for (int m = 0; m < dt.Rows.Count; m++) {
				// Each checkbox value joins the student's uId and the teacher id with a bar, which
				// the delete branch splits apart.
				builder.Append("<input type='checkbox' value=" + dt.Rows[m]["uId"] + "|"+tid+" />"+HttpUtility.HtmlEncode(Convert.ToString(dt.Rows[m]["uRealName"]))+"<br/>");
			}
			return builder;
		}
	}
}
