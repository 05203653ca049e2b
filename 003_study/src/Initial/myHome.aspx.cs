/*
 * Builds the signed-in user's home page on the first, non-postback load. Page_Load sets the title,
 * records the login time when the "loginTime" cookie value is empty and sets it, then calls
 * getMessage. getMessage fills four counters from one DataSet, then calls getNewCourse, which
 * renders the latest courses into strText, and getStudent_Teacher, which picks a picture by role
 * and renders related users into strRightList.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using studyBLL;
using System.Text;
using studyBLL.command;

namespace study.Initial
{
    /// <summary>
    /// 个人的首页
    /// </summary>
    public class myHome : pageWeb
    {
        protected HtmlForm form1;
        protected HtmlGenericControl bgMessage;
        protected HtmlGenericControl bgFellow;
        protected HtmlGenericControl bgCourse;
        protected HtmlGenericControl bgNotify;
        protected HtmlGenericControl bgRightList;
        protected HtmlImage img1;

        //用于首页的最新课程
        public string strText = "";
        //用于首页左侧的最新数据
        public string strRightList = "";
        /// <summary>
        /// 页面的加载
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //页面设置标题
            this.Page.Title = systeTitle;
            if (!IsPostBack)
            {

                //设置用户的登陆時間
                if (string.IsNullOrEmpty(util.getPubCookes("loginTime", "loginTimes")))
                {
                    //这个cookie的标题表示今天用户的第一次登陆
                    util.setPubCookes("Times", "loginTime", 1, "loginTimes");
                    string login = DateTime.Now.ToString();
                    //修改用户的登陆时间
                    z_userinfo.setLoginTime(UId, login);
                }
                //获取用户的各种个人数据
                getMessage(UId, UserCompanyId, UserRoleId);
            }
        }

        //获取用户的个人数据
        private void getMessage(int uId, int compagyId, int role)
        {
            // The DataSet must hold four tables, each with at least one row, for the message,
            // course, friend and notification counts; each is indexed directly, so a missing table
            // or row throws.
            DataSet ds = z_Home.getMyMessages(compagyId, uId);
            //赋值到个有数据控件值中
            this.bgMessage.InnerText = ds.Tables[0].Rows[0]["Mess_count"].ToString();
            this.bgCourse.InnerText = ds.Tables[1].Rows[0]["Cous_count"].ToString();
            this.bgFellow.InnerText = ds.Tables[2].Rows[0]["Fri_count"].ToString();
            this.bgNotify.InnerText = ds.Tables[3].Rows[0]["Noti_count"].ToString();
            //最新课程的获取
            getNewCourse(uId);
            //获取新的 导师 或 学员
            getStudent_Teacher(uId, role);
        }

        //获取最新的课程
        private void getNewCourse(int uId)
        {
            DataTable dt = z_course.getNewCourse(uId).Tables[0];
            StringBuilder builder = new StringBuilder();
            // 1-based row number shown in the first column of each course entry.
            int i = 1;
            // With no courses, a single placeholder entry with a red "no latest course" text is
            // rendered instead.
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    builder.Append("<dd class='dd1'>" + i + "</dd>");
                    builder.Append("<dd class='dd2'><a href='/Course/cWList.aspx?cId=" + row["cId"].ToString() + "'>" + row["cName"].ToString() + "</a></dd>");
                    builder.Append("<dd class='dd3'><a href='/User/uMain.aspx?uId=" + row["uId"].ToString() + "'>" + row["uRealName"].ToString() + "</a></dd>");
                    builder.Append("<dd class='dd4'>" + util.GetStandardDate(row["cStartTime"].ToString()) + "</dd>");
                    builder.Append("<dd class='dd5'>" + util.GetStandardDate(row["cEndTime"].ToString()) + "</dd>");
                    i++;
                }
            }
            else
            {
                builder.Append("<dd class='dd1'></dd>");
                builder.Append("<dd class='dd2' style='color:red;'>您暂无最新课程</dd>");
            }
            this.strText = builder.ToString();
        }
        //获取导师 或 学员
        private void getStudent_Teacher(int uId, int role)
        {
            // Students get the teacher picture, Teachers the student picture and TeacherAssistants
            // the new-student picture; any other role leaves img1 unchanged.
            if (role == (int)Role.Student)
                this.img1.Src = "../images/background/myteacher.gif";
            // The inline style of bgRightList is cleared for every role.
            this.bgRightList.Style.Value = "";
            if (role == (int)Role.Teacher)
                this.img1.Src = "../images/background/mystudent.gif";
            if (role == (int)Role.TeacherAssistant)
            {
                // For a TeacherAssistant the query uses UserCompanyId in place of the user's own
                // id, so the list covers the company rather than one user.
                this.img1.Src = "../images/background/newstudent.gif";
                uId = this.UserCompanyId;
            }
            StringBuilder builder = new StringBuilder();
            DataSet data = z_Home.getMyStudent_Teacher(uId, role);
            DataTable dt = null;
            // A null DataSet returns here with strRightList still empty, after the picture has
            // already been set.
            if (data == null) return;
            dt = data.Tables[0];
            if (dt.Rows.Count > 0)
            {
                // Student rows read tId and tRealName, while Teacher and TeacherAssistant rows
                // read uId and uRealName; for any other role nothing is appended and strRightList
                // ends up empty.
                if (role == (int)Role.Student)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        builder.Append("<li><a href='../User/uMain.aspx?uId=" + row["tId"].ToString() + "'>" + row["tRealName"].ToString() + "</a></li>");
                    }
                }
                if (role == (int)Role.Teacher)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        builder.Append("<li><a href='../User/uMain.aspx?uId=" + row["uId"].ToString() + "'>" + row["uRealName"].ToString() + "</a></li>");
                    }
                }
                if (role == (int)Role.TeacherAssistant)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        builder.Append("<li><a href='../User/uMain.aspx?uId=" + row["uId"].ToString() + "'>" + row["uRealName"].ToString() + "</a></li>");
                    }
                }
            }
            else
            {
                // Shown only when the query returns an empty table.
                builder.Append("<li>暂无最新数据</li>");
            }
            this.strRightList = builder.ToString();
        }
    }
}
