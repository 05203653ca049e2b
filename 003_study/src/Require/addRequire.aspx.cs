/*
 * Creates a requirement or edits an existing one. When rId is present on the first request,
 * Page_Load fills the form and relabels the submit button. That label is kept across the postback
 * and tells bgSubmit_Click whether to update or add.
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
    public partial class addRequire : studyBLL.command.pageWeb
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request.QueryString["rId"] != null)
                {
                    int rId = util.toInt(util.getRequestValue("rId"));
                    getRequireById(rId,UserCompanyId);

                    // bgSubmit_Click compares the button text with this same "修改" string, so the
                    // label here and the comparison there must stay identical.
                    bgSubmit.Text = "修改";
                }
            }
        }
        private void getRequireById(int rId,int companyId)
        {
            DataTable dt = z_require.getRequire(rId,companyId);
            if (dt.Rows.Count > 0)
            {
                bgCName.Value = dt.Rows[0]["rName"].ToString();
                bgContext.Value = dt.Rows[0]["rContext"].ToString();
            }
        }

        protected void bgSubmit_Click(object sender, EventArgs e)
        {
            string name = bgCName.Value.ToString();
            string context = bgContext.Value.ToString();

            // Name and context must both be non-empty, and context must be at most 990 characters;
            // otherwise nothing is saved and no message is shown.
            if(string.IsNullOrEmpty(name) || string.IsNullOrEmpty(context) || context.Length>990) return;
            
            if (bgSubmit.Text.ToString().Equals("修改"))
            {
                // Only teacher assistants may edit an existing requirement, while adding is open
                // to any role.
                if (UserRoleId != (int)Role.TeacherAssistant) return;
                int rId = util.toInt(util.getRequestValue("rId"));
                int i = z_require.updateRequire(name, context, rId, UserCompanyId);
                if (i > 0)
                    bgMsgs.Value = "修改成功";
            }
            else
            {
                int i = z_require.addRequire(name,context,UId,UserRealName,UserCompanyId);
                if (i > 0)
                    bgMsgs.Value = "增加成功";
            }
        }
    }
}
