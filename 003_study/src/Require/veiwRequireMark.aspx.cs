/*
 * Shows one requirement with its review comment and records a review decision. On the first load,
 * the rid and type query values select the record. Type 0 is a view mode that hides the submit
 * button and sets the radios from the stored status. Button1_ServerClick turns the radios into
 * status 1 or 2 and saves it together with the reviewer and the comment.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using studyBLL;
using studyBLL.command;
using FredCK.FCKeditorV2;

namespace study.Require
{
    public partial class veiwRequireMark : studyBLL.command.pageWeb
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Radio1 is the default choice, so a new review starts at status 1 unless the
                // stored status changes it in view mode.
                Radio1.Checked = true;
                if (Request.QueryString["rid"] != null)
                {
                    int rId = util.toInt(util.getRequestValue("rid"));
                    int type = util.toInt(util.getRequestValue("type"));
                    if (type == 0) Button1.Visible = false;
                    getRequire(rId,UserCompanyId,type);
                }
            }
        }
        private void getRequire(int rId,int companyId,int type)
        {
            DataTable dt = z_require.getRequire(rId,companyId);
            if (dt.Rows.Count > 0)
            {
                bgTitle.InnerText = dt.Rows[0]["rName"].ToString();
                bgContext.Value = dt.Rows[0]["rContext"].ToString();
                bgComment.Value = dt.Rows[0]["rExam_Comment"].ToString();
                string stutas = dt.Rows[0]["rStutas"].ToString();
                if (type == 0)
                {
                    // Stored status 0 clears Radio1, status 1 checks Radio1 and status 2 checks
                    // Radio2; any other value leaves the default in place.
                    if (stutas.Equals("0")) Radio1.Checked = false;
                    if (stutas.Equals("1")) Radio1.Checked = true;
                    if (stutas.Equals("2")) Radio2.Checked = true;
                }

            }
        }
        protected void Button1_ServerClick(object sender, EventArgs e)
        {
            if (UserRoleId == (int)Role.Student) return;
            int stutas = 1;
            if (Radio2.Checked) stutas = 2;

            string comment = bgComment.Value.ToString();
            // A comment longer than 290 characters is rejected without any message.
            if (comment.Length > 290) return;
            int rId = util.toInt(util.getRequestValue("rid"));
            int i = z_require.updateRequire(stutas,UId,UserRealName,comment,rId,UserCompanyId);

            if (i > 0) bgMsgs.Value = "审核成功";
        }
    }
}
