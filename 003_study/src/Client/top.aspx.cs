/*
 * Fills the banner with the user's real name and swaps in the exam title image when UserCompanyId
 * equals companyLimit.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using studyBLL.command;

namespace study.Client
{
    public partial class top :pageWeb
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            bgShowNames.InnerHtml = UserRealName;
            if (UserCompanyId == companyLimit)
                bgTitle_Img.Src = "../images/exam/banner_title_Exam.jpg";

        }
    }
}
