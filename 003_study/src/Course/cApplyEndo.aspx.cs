/*
 * Lists pending course-study applications for the current user's company with approve and reject
 * actions, and redirects students away from the page. On first load, a p or n query flag with cId,
 * cName, uId, uName and aId makes Page_Load approve or reject that application. After that, the
 * current page of applications is fetched and rendered into strText, and the Page control's pager
 * is added when there is more than one page. Approving and rejecting both message the applicant
 * and delete the application record, and approving also assigns the course to them.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using studyBLL.command;

namespace study.Course
{
    public partial class cApplyEndo : studyBLL.command.pageWeb
    {
        /// <summary>
        /// Zero-based page index; it is overwritten from the page query value and is also passed to
        /// the pager.
        /// </summary>
        private int pageIndex = 0;
        private int pageSize = 10;
        /// <summary>
        /// Total application count, filled by reference during the fetch and compared with pageSize
        /// to decide whether a pager is needed.
        /// </summary>
        private int rows = 0;
        public string strText = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            ///////////进入页面权限判断
            if (UserRoleId == (int)Role.Student)
            {
                // Response.Redirect with one argument ends the response, so nothing below runs for
                // students.
                Response.Redirect("../Initial/myHome.aspx");
            }
            if (!IsPostBack)
            {
                // The names arrive URL-encoded, matching the encoding in getApplyEndo, so they are
                // decoded here. The ids go through int.Parse, which throws on a non-numeric value.
                if (Request.QueryString["p"] != null)
                {
                    int cId = int.Parse(studyBLL.command.util.getRequestValue("cId"));
                    string cName = HttpUtility.UrlDecode(Request.QueryString["cName"].ToString());
                    int uId = int.Parse(studyBLL.command.util.getRequestValue("uId"));
                    string uName = HttpUtility.UrlDecode(Request.QueryString["uName"].ToString());
                    int aId = int.Parse(studyBLL.command.util.getRequestValue("aId"));
                    ApplyPass(cId, uId, aId, cName, uName);
                }
                // This is checked independently of p, so a request carrying both flags approves
                // and then rejects.
                if (Request.QueryString["n"] != null)
                {
                    int cId = int.Parse(studyBLL.command.util.getRequestValue("cId"));
                    string cName = HttpUtility.UrlDecode(Request.QueryString["cName"].ToString());
                    int uId = int.Parse(studyBLL.command.util.getRequestValue("uId"));
                    string uName = HttpUtility.UrlDecode(Request.QueryString["uName"].ToString());
                    int aId = int.Parse(studyBLL.command.util.getRequestValue("aId"));
                    ApplyNo(cId, uId, aId, cName, uName);

                }

                if (Request.QueryString["page"] != null)
                {
                    pageIndex = int.Parse(studyBLL.command.util.getRequestValue("page"));
                }
                // This runs after any approval or rejection so that the deleted application no
                // longer appears in the list.
                getApplyEndo(UserCompanyId, pageIndex, pageSize, ref rows);
            }
        }
        /// <summary>
        /// 批准学习申请
        /// </summary>
        /// <param name="cId"></param>
        /// <param name="uId"></param>
        /// <param name="aId"></param>
        private void ApplyPass(int cId, int uId, int aId, string cName, string uName)
        {
            //发送短消息 告知该申请者 申请通过
            string strDateTime = DateTime.Now.ToString();
            string strMId = System.Guid.NewGuid().ToString();
            string strTitle = "您申请的课程已通过老师的审批";
            string strContent = "您好。您申请的 [ " + cName + " ] 课程已通过老师的审批。您现在已拥有学习此课程的权限啦，赶紧学习去吧。祝您学业有成哦。";
            studyBLL.z_message.insertMymessage(strMId, UserCompanyId, UId, UserRealName, strTitle, strContent, uId.ToString(), uName, 1, strDateTime);
            ///assign
            studyBLL.z_course.setCourseAssign_Stu(cId, cName, uId.ToString(), uName);
            ///删除记录
            int result = studyBLL.z_course.deleteApplyEndo(aId);
            // The success note is shown only when the application row was deleted; the message and
            // course assignment above run either way.
            if (result > 0)
            {
                bgMsgs.Value = "审批成功";
            }
        }
        /// <summary>
        /// 否决申请
        /// </summary>
        /// <param name="cId"></param>
        /// <param name="uId"></param>
        /// <param name="aId"></param>
        /// <param name="cName"></param>
        /// <param name="uName"></param>
        private void ApplyNo(int cId, int uId, int aId, string cName, string uName)
        {
            //发送短消息 告知该申请者 申请被回绝
            string strDateTime = DateTime.Now.ToString();
            string strMId = System.Guid.NewGuid().ToString();
            string strTitle = "老师回绝了您的课程申请";
            string strContent = "您好。出于某种原因，老师回绝了您对 [ " + cName + " ] 课程的学习申请。如有疑问，请直接跟老师或管理员联系。";
            studyBLL.z_message.insertMymessage(strMId, UserCompanyId, UId, UserRealName, strTitle, strContent, uId.ToString(), uName, 1, strDateTime);
            // As in ApplyPass, the note depends only on the delete result.
            int result = studyBLL.z_course.deleteApplyEndo(aId);
            if (result > 0)
            {
                bgMsgs.Value = "回绝成功";
            }
        }
        /// <summary>
        ///获取 企业内学习申请 并显示
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="index"></param>
        /// <param name="size"></param>
        /// <param name="rows"></param>
        private void getApplyEndo(int companyId, int index, int size, ref int rows)
        {
            // Page_Load passes the rows field by reference, so the total count set here is what
            // the pager check below reads.
            DataTable dt = studyBLL.z_course.getApplyEndo(companyId, index, size, ref rows).Tables[0];
            StringBuilder sbTable = new StringBuilder();
            if (dt.Rows.Count > 0)
            {
                // Rank restarts at 1 on every page, so it numbers rows within the page only.
                int rank = 1;
                foreach (DataRow dr in dt.Rows)
                {

                    sbTable.Append("<tr class='booklistTr'>");
                    sbTable.Append("<td style='width: 8%;' class='booklistTd'>" + rank + "</td>\n");
                    sbTable.Append("<td style='width: 25%;' class='booklistTd'><a href='cWList.aspx?cId=" + dr["cId"].ToString() + "'>" + HttpUtility.HtmlEncode(dr["cName"].ToString()) + "</a></td>\n");
                    sbTable.Append("<td style='width: 10%;' class='booklistTd'><a href='../User/uMain.aspx?uId=" + dr["uId"].ToString() + "'>" + HttpUtility.HtmlEncode(dr["uRealName"].ToString()) + "</a></td>\n");
                    sbTable.Append("<td style='width: 15%;' class='booklistTd'>" + studyBLL.command.util.GetStandardDate(dr["aDateTime"].ToString()) + "</td>\n");
                    string strTitle = dr["aComment"].ToString();
                    // Comments longer than 14 characters are cut to 12 plus an ellipsis; for
                    // example, 20 characters become 13 visible ones. The full text stays in the
                    // title tooltip.
                    if (strTitle.Length > 14)
                    {
                        strTitle = strTitle.Substring(0, 12) + "…";
                    }
                    sbTable.Append("<td style='width: 27%;' title='" + HttpUtility.HtmlEncode(dr["aComment"].ToString()) + "'  class='booklistTd'>" + HttpUtility.HtmlEncode(strTitle) + "</td>");////申请说明
                    // The names are URL-encoded so they can sit inside the quoted script
                    // arguments, matching the UrlDecode calls in Page_Load.
                    string strcName = HttpUtility.UrlEncode(dr["cName"].ToString());///课程名称 编码
                    string struName = HttpUtility.UrlEncode(dr["uRealName"].ToString());///发出申请的人 编码
                    sbTable.Append("<td style='width: 15%;' class='booklistTd'><a href='###' onclick=applyPass(" + dr["cId"].ToString() + ",'" + strcName + "'," + dr["uId"].ToString() + ",'" + struName + "'," + dr["aId"].ToString() + ")>批准</a>┊<a href='###' onclick=applyNo(" + dr["cId"].ToString() + ",'" + strcName + "'," + dr["uId"].ToString() + ",'" + struName + "'," + dr["aId"].ToString() + ")>回绝</a></td>");
                    rank++;
                    sbTable.Append("</tr>");
                }
            }
            else
            {
                sbTable.Append("<tr class='booklistTr'>");
                sbTable.Append("<td style='width: 8%;'></td>\n");
                // Placeholder row spanning the five data columns after the rank cell.
                sbTable.Append("<td style='width: 92%;color:red;' colspan='5'>暂无学习申请记录</td>\n");
                sbTable.Append("</tr>");
            }
            strText = sbTable.ToString();
            // No pager is added when everything fits on one page, for example exactly 10 rows at
            // 10 per page.
            if (rows > pageSize)
            {
                pages.showPage(rows, pageIndex, pageSize, "cApplyEndo.aspx", "");
            }
        }
    }
}
