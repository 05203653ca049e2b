/*
 * Decrypts the "c" query-string value with SystemKeys into a course-ware id on first load, then
 * copies the first matching row's cwUrl into the public wareUrl field.
 */
using System;
using System.Data;
using studyBLL;
using studyBLL.command;
namespace study.Course
{
    public class cViewCourse : pageWeb
    {public string wareUrl="";
        protected void Page_Load(object sender, EventArgs e)
        {
            if ( IsPostBack) return;
            if ( Request.QueryString["c"] != null)
            {
                string wid = util.MD5Decrypt(Request.QueryString["c"].ToString(), SystemKeys);

                int cwId = util.toInt(wid);
                getWare(cwId);
            }
        }
        private void getWare(int wid)
        {
          DataTable dt = z_course.getCourseWareByWid(wid).Tables[0];
          // With no matching row, wareUrl keeps its empty default.
          if (dt.Rows.Count > 0)
          {
              wareUrl = dt.Rows[0]["cwUrl"].ToString();
          }
        }
    }
}
