/*
 * Lets a signed-in user ask to study a course whose id and name arrive in the query string. On a
 * first visit the text box is filled with a request message that names the course. The button
 * posts that message, with the user's company, id and real name and the current time, to
 * z_course.setApplyCourse. A positive result queues a client script that calls showPass().
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using studyBLL.command;

namespace study.Course
{
    public partial class cApplyCourse : studyBLL.command.pageWeb
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request.QueryString["cId"] != null)
                {
                    string cName = HttpUtility.UrlDecode(util.getRequestValue("cName"));
                    bgText.Text = "老师您好。我现申请学习“" + cName + " ”课程，请审批！致谢！";
                }
            }
        }
        /// <summary>
        /// 申请课程学习
        /// </summary>
        /// <param name="cId"></param>
        /// <param name="cName"></param>
        /// <param name="strComment"></param>
        private void setApplyCourse(int cId, string cName, string strComment)
        {
            string strDate = System.DateTime.Now.ToString();
            int result = studyBLL.z_course.setApplyCourse(UserCompanyId, UId, UserRealName, cId, cName, strComment, strDate);
            // Only a positive result triggers the script; zero or less leaves the page with no
            // feedback.
            if (result > 0)
            {
                ClientScript.RegisterStartupScript(GetType(), "", "<script>showPass();</script>");
            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            if (Request.QueryString["cId"] != null)
            {
                // int.Parse throws if cId is not numeric; the guard above only checks that the key
                // is present.
                int cId = int.Parse(util.getRequestValue("cId"));
                string cName = HttpUtility.UrlDecode(util.getRequestValue("cName"));
                string strComment = bgText.Text.ToString().Trim();
                if (!string.IsNullOrEmpty(strComment))
                {
                    setApplyCourse(cId, cName, strComment);
                }
            }
        }
    }
}
