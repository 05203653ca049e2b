/*
 * Serves one form for both creating and editing a course, with the teacher chosen by role.
 * Page_Load sends students away and fills in a teacher's own name and id, or shows assistants a
 * radio list of the company's teachers. When a cId query value is present it switches to edit mode
 * by changing title, background and button text and loading the course. bgSubmit_Click reads that
 * button text to choose between addCourse and updateCourse, takes the teacher id from the hidden
 * txt_userids field, and clears a per-user cache entry after a successful save.
 */
using System;
using System.Data;
using System.Text;
using studyBLL;
using studyBLL.command;
namespace study.Course
{
    public partial class cAddCourse : studyBLL.command.pageWeb
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            if (IsPostBack) return;
            // Redirect with only a URL ends the response, so nothing after this runs for students.
            if (UserRoleId == (int)Role.Student) Response.Redirect("../Initial/myHome.aspx");
            if (UserRoleId == (int)Role.Teacher)
            {
                bgFriend.Value = UserRealName;
                // The hidden txt_userids value is what bgSubmit_Click parses as the teacher id.
                txt_userids.Value = UId.ToString();
            }
            if (UserRoleId == (int)Role.TeacherAssistant)
            {
                bgTeachers.Visible = true;
                getAllTechar(UserCompanyId);
            }
            if (Request.QueryString["cId"] != null)
            {
                int cId=int.Parse(util.getRequestValue("cId"));
                //显示课程修改页面样式，获取数据库课程信息
                showMeg.Style.Value = "background: url(../images/background/courseModify.gif) no-repeat;";
                titles.InnerText = "修改课程";
                // The button text is the mode flag: bgSubmit_Click updates only when it equals
                // "修改", and Button text survives postbacks in view state.
                bgSubmit.Text = "修改";
                getCourseById(cId);
            }
        }
        /// <summary>
        /// 获取全部老师
        /// </summary>
        /// <param name="companyId"></param>
        private void getAllTechar(int companyId)
        {
            DataTable dt = z_userinfo.getAllTeacher(companyId).Tables[0];
            StringBuilder sb = new StringBuilder();
            if (dt.Rows.Count > 0)
            {
                int i = 1;
                foreach (DataRow dr in dt.Rows)
                {
                    sb.Append("<div style='float: left; margin-left: 10px; margin-bottom: 10px;'>");
                    // i gives each radio a distinct id (bgCheck1, bgCheck2, ...) while the shared
                    // name bgCheck lets only one be checked.
                    sb.Append("<input id='bgCheck" + i + "' type='radio' value=" + dr["uId"].ToString() + " name='bgCheck' />" + Server.HtmlEncode(dr["uRealName"].ToString()));
                    sb.Append(" </div>");
                    i++;
                }
            }
            strTeachar = sb.ToString();
            // An empty teacher list is replaced by a red notice instead of leaving the area blank.
            if(string.IsNullOrEmpty(strTeachar))strTeachar="<div style='float: left; margin-left: 10px; margin-bottom: 10px;color:red'>您还没有增加老师人员呢！</div>";
        }
        /// <summary>
        /// 进行提交，添加课程，修改课程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void bgSubmit_Click(object sender, EventArgs e)
        {
            string cName = bgCName.Value.ToString().Trim();
            string uReal = bgFriend.Value.ToString().Trim();
            string uId = txt_userids.Value.ToString().Trim();
            string cType = bgType.Value.ToString();
            string cStart = bgStart.Value.ToString().Trim();
            string cEnd = bgEnd.Value.ToString().Trim();
            string cComment = bgComment.Text.ToString().Trim();
            int maxId=0,itemId=0;
            // For UId 7 the key is " mCourseTech7", leading space included; only an entry stored
            // under exactly that string is removed.
            string mCacheKey = " mCourseTech"+UId.ToString();
            // An empty teacher name also triggers this alert, though its text mentions only the
            // course name.
            if (string.IsNullOrEmpty(cName) || string.IsNullOrEmpty(uReal))
            {
                util.alert(this, "课程名称还没有输入呢");
            }
            else
            {
                if (!bgSubmit.Text.ToString().Equals("修改"))
                {//根据button是修改的还是添加重载按钮的功能

                    // int.Parse throws if the hidden teacher id or the type value is empty.
                    itemId = z_course.addCourse(UserCompanyId, cName, int.Parse(cType), int.Parse(uId), uReal, "", cStart, cEnd, 1, cComment);//itemId为课程的编号
                    if (itemId > 0)
                    {

                        z_cache.RemoveObject(mCacheKey);
                        z_course.setCourseAssign(itemId, cName, UId, UserRealName);//增加课程
                        // The current user is assigned in every case; an assistant's chosen
                        // teacher gets a second assignment so both are linked to the new course.
                        if (UserRoleId == (int)Role.TeacherAssistant) z_course.setCourseAssign(itemId, cName, int.Parse(uId), uReal);//增加课程


                        bgMsgs.Value = "课程增加成功";

                    }
                }
                else
                {
                    //课程的编号
                    int cId = int.Parse(util.getRequestValue("cId"));
                    // cId is read from the query string again, which the postback URL still
                    // carries from the first load.
                    itemId = z_course.updateCourse(cId, cName, int.Parse(uId), uReal, "", cStart, cEnd, 1, cComment, UserCompanyId);
                    if (itemId > 0)
                    {
                        z_cache.RemoveObject(mCacheKey);
                        bgMsgs.Value = "课程修改成功";

                    }

                }

            }
        }
        /// <summary>
        /// 获取课程的编号
        /// </summary>
        /// <param name="cId"></param>
        private void getCourseById(int cId)
        {
           DataTable dt= z_course.getCourseById(cId);
           // Each row overwrites the same controls, so if several rows came back the last one
           // would be shown.
           if (dt.Rows.Count > 0)
           {
               foreach (DataRow dr in dt.Rows)
               {
                   bgCName.Value = dr["cName"].ToString();
                   bgFriend.Value = dr["uRealName"].ToString();
                   txt_userids.Value = dr["uId"].ToString();
                   bgType.Value = dr["cType"].ToString();
                   bgStart.Value = dr["cStartTime"].ToString();
                   bgEnd.Value = dr["cEndTime"].ToString();
                   bgComment.Text = dr["cComment"].ToString();
               
               }
           }
        }
        protected string strTeachar = "";
    }
}
