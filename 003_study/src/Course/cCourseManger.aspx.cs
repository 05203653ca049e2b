/*
 * Course management page for teachers and teaching assistants, which sends students to their home
 * page. Page_Load applies any delete, recommend or show/hide action named in the query string and
 * then loads one page of courses: teachers get courses by their own user id and assistants get
 * courses by company id. The business layer returns the list as ready HTML in strText and the
 * total in rows, and the pager is drawn only when rows exceed the page size. bgSelect_ServerClick
 * builds an extra where clause from the search name and type and reloads through the same two
 * loaders, while action outcomes go to the hidden bgMsgs field.
 */
namespace study.Course {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using studyWeb.Control;
    using studyBLL.command;

    public partial class cCourseManger : pageWeb {
        private int pageIndex = 0;
        private int pageSize = 10;
        private int rows = 0;
        public String strText = "";
        protected void Page_Load(object sender, EventArgs e) {
            if (IsPostBack) return;

            // Response.Redirect(url) ends the response, so students never reach the actions below.
            if (UserRoleId == (int)Role.Student) Response.Redirect("../Initial/myHome.aspx");
            if (Request.QueryString["page"] != null) pageIndex = int.Parse(util.getRequestValue("page"));
            
            // The actions run before the listing so that it reflects the change; delete, tu and sw
            // can all appear in one query and then run in that order.
            if (Request.QueryString["delete"] != null) {
                int cId = int.Parse(util.getRequestValue("cId"));
                deleteCourse(cId);
            }

            if (Request.QueryString["tu"] != null) {
                int cId = int.Parse(util.getRequestValue("cId"));
                tuCourse(cId, UserCompanyId);
            }

            if (Request.QueryString["sw"] != null) {
                int cId = int.Parse(util.getRequestValue("cId"));
                int i = int.Parse(util.getRequestValue("sw"));
                showCourse(cId, i);
            }

            // Roles other than Teacher and TeacherAssistant get no list, and strText stays empty.
            if (UserRoleId == (int)Role.Teacher) getCourserByTechId(this.UId, pageIndex, pageSize, ref rows,"");

            if (UserRoleId == (int)Role.TeacherAssistant) getCourseByCompanyId(this.UserCompanyId, pageIndex, pageSize, ref rows,"");
        }

        /// <summary>
        /// 获取课程通过教师
        /// </summary>
        /// <param name="uId"></param>
        /// <param name="indexPage"></param>
        /// <param name="sizePage"></param>
        /// <param name="rows"></param>
        /// <param name="where"></param>
        private void getCourserByTechId(int uId, int indexPage, int sizePage, ref int rows,string where) {
            // Each loader checks the role again, so calling the wrong one does nothing. The data
            // call reads the pageIndex and pageSize fields while the pager uses the parameters,
            // and every call shown passes those same fields.
            if (UserRoleId!=(int)Role.Teacher) return;
            strText = studyBLL.z_course.getCourseByTechId(uId, pageIndex, pageSize, ref rows, where);           
            if (rows > sizePage)
                this.pages.showPage(rows, indexPage, sizePage, "cCourseManger.aspx", where);
        }

        /// <summary>
        /// 获取课程通过机构ID
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="indexPage"></param>
        /// <param name="sizePage"></param>
        /// <param name="rows"></param>
        /// <param name="where"></param>
        private void getCourseByCompanyId(int companyId, int indexPage, int sizePage, ref int rows, string where) {
            if (UserRoleId != (int)Role.TeacherAssistant) return;
            strText = studyBLL.z_course.getCourseByCompanyId(companyId,indexPage,sizePage, ref rows, where);
            if (rows > sizePage)
                this.pages.showPage(rows, indexPage, sizePage, "cCourseManger.aspx", where);
        }

        protected void bgSelect_ServerClick(object sender, EventArgs e) {
            // The type goes through util.toInt so it can be compared with "0" as text.
            string cName = util.protectString(this.bgText.Value.ToString()).Trim();
            string type = this.bgType.Value.ToString();
            type = util.toInt(type).ToString();

            // Returning here loads nothing, and because Page_Load skips postbacks, strText stays
            // empty for this response.
            if (string.IsNullOrEmpty(cName) && type.Equals("0")) return;
            //where 条件
            string swhere = " and companyId="+UserCompanyId+" ";
            // A nonzero type replaces the company clause instead of adding to it: type 2 with name
            // "abc" gives " and cType=2 and cName like '%abc%'".
            if (!type.Equals("0")) swhere = " and cType=" + type;
            if (!string.IsNullOrEmpty(cName)) swhere = swhere + " and cName like '%" + cName + "%'";//==所有匹配模糊查询

            if (UserRoleId == (int)Role.Teacher) getCourserByTechId(this.UId, pageIndex, pageSize, ref rows,swhere);

            if (UserRoleId == (int)Role.TeacherAssistant) getCourseByCompanyId(this.UserCompanyId, pageIndex, pageSize, ref rows,swhere);
        }

        /// <summary>
        /// 删除课程
        /// </summary>
        /// <param name="cId"></param>
        private void deleteCourse(int cId) {
            int result = studyBLL.z_course.deleteCourse(cId, UserCompanyId);
            if (result > 0) {
                this.bgMsgs.Value = "删除课程成功";
            }
        }

        /// <summary>
        /// 显示关闭课程
        /// </summary>
        /// <param name="cId"></param>
        /// <param name="type"></param>
        private void showCourse(int cId, int type ) {
            // type 1 reports the course as closed and any other value as opened; the message is
            // set only on a positive result.
            int result = studyBLL.z_course.showCourse(cId, type, UserCompanyId);
            string msgs = "课程已开启成功";
            if (result>0) {
                if (type==1) msgs = "课程已关闭成功";
                this.bgMsgs.Value = msgs;
            }
        }

        /// <summary>
        /// 设置和取消 课程为推荐课程
        /// </summary>
        /// <param name="cId"></param>
        /// <param name="companyId"></param>
        private void tuCourse(int cId, int companyId) {
            // Only a positive result sets the message, and its text is the same every time.
            int result = studyBLL.z_course.tuCourse(cId, companyId);
            if (result > 0) {
                this.bgMsgs.Value = "此课程已成功设为推荐课程";
            }
        }

        

        
    }
}
