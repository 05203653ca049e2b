/*
 * Builds the "my teachers" or "my students" page, choosing by the signed-in user's role. On first
 * load it sets the heading text and reads an optional page number. It then fetches one page of
 * related users through studyBLL.z_student_teacher and renders each as an HTML card into strText,
 * which the markup outputs. The paging bar appears only when the total row count is larger than
 * one page.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using studyBLL.command;
using System.Text;

namespace study.Assist
{
    public partial class Default : pageWeb
    {
        #region 变量
        /// <summary>
        /// Holds the HTML built by getInfo; public so the page markup can write it out.
        /// </summary>
        public string strText = "";
        private string title = "我的老师";
        /// <summary>
        /// pageIndex comes from the page query value; pageSize fixes 12 cards per page; rows
        /// receives the total count through the ref argument of the query.
        /// </summary>
        private int pageIndex = 0;
        private int pageSize = 12;
        private int rows = 0;
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
            // The title defaults to the student's view and switches for teachers; this runs before
            // the IsPostBack check, so the title field is set on every request.
            if (UserRoleId == (int)Role.Teacher) title = "我的学生";

            if (!IsPostBack)
            {
                Title = title + " - " + systeTitle;
                bgTitle.InnerText = title;
                bgTab.InnerText = title;

                if (Request.QueryString["page"] != null)
                {
                    // int.Parse throws on a page value that is not a number.
                    pageIndex = int.Parse(util.getRequestValue("page"));
                }

                getInfo(UserRoleId, UId, pageIndex, pageSize, ref rows);
            }
        }

        #region 取出师生信息
        //取出师生信息
        private void getInfo(int role, int uId, int index, int size, ref int rows)
        {
            DataTable dt = null;

            if (role == (int)Role.Student)
                dt = studyBLL.z_student_teacher.getMyTeacher(uId, index, size, ref rows).Tables[0];
            else if (role == (int)Role.Teacher)
                dt = studyBLL.z_student_teacher.getMyStudent(uId, index, size, ref rows).Tables[0];

            StringBuilder str = new StringBuilder();
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    #region 显示出老师头像，姓名，信息，联系方式
                    str.Append("<div class='l' style='width: 190px; height: 90px; margin: 0 10px 10px 0px;border-bottom: 1px dashed #DEDEDE; position: relative;'>");
                    str.Append("<div class='l'>");
                    //取出头像信息
                    str.Append(" <div class='l50_s' style='width: 68px'><a href='../User/uMain.aspx?uId=" + dr["uId"].ToString() + "' title='" + HttpUtility.HtmlEncode(dr["realName"].ToString()) + "'><img src='" + userPath + dr["uImgMin"].ToString() + "' width='50' height='50' /></a></div>");
                    // Moods longer than 7 characters are cut to 6 characters plus an ellipsis,
                    // e.g. a 10-character mood becomes 7 characters; a 7-character mood stays
                    // whole.
                    string t = dr["uMood"].ToString();

                    if (t.Length > 7)
                    {
                        t = t.Substring(0, 6) + "…";
                    }
                    //填充名字和个性心情
                    str.Append("</div>");//关闭头像层
                    str.Append("<div class='l' style='width: 9em;'>");
                    str.Append("<p><span class='hy_dl'></span><a href='../User/uMain.aspx?uId=" + dr["uId"].ToString() + "' >" + HttpUtility.HtmlEncode(dr["realName"].ToString()) + "</a></p>");
                    str.Append("<p style='padding-top: 2px;' title='" + HttpUtility.HtmlEncode(t) + "'>" + HttpUtility.HtmlEncode(t) + "</p>");
                    //填充联系信息
                    str.Append("<p><a href='../Message/mWriter.aspx?uId=" + dr["uId"].ToString() + "&uName=" + HttpUtility.UrlEncode(dr["realName"].ToString()) + "'  title='发送消息' >发送消息</a><span class='cd'></p><p style='padding-top: 3px;'></p>");
                    #endregion

                    str.Append("</div></div>");
                }
            }
            else
            {
                 // With no rows, a single message built from the title text is written instead of
                 // cards.
                 str.Append(" <tr><td style='height: 28px;'></td><td style='color:red; height: 28px; text-align: left'> &nbsp; &nbsp; 暂无" + title + " </td> <td style='height: 28px'></td><td style='height: 28px'></td></tr>");
            }

            strText = str.ToString();
            // Compares the total against pageSize, e.g. 12 rows fit one page with no pager, while
            // 13 rows show it.
            if (rows > pageSize)
                pages.showPage(rows, index, size, "Default.aspx", "");
                 
        }
        #endregion
    }
}
