/*
 * Moves one friend into another of the current user's friend groups. On first load it reads fId,
 * tid and uname from the query, shows the name HTML-encoded, binds the user's groups and
 * preselects tid. On submit it reads fId from the query again and calls updateByFid with the
 * selected group. It runs the showPass() script only when at least one row changed.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using studyBLL;

namespace study.Friend
{
    public partial class fProperty : studyBLL.command.pageWeb
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request.QueryString["fId"] != null)
                {
                    int fId = int.Parse(studyBLL.command.util.getRequestValue("fId"));
                    // Only fId is checked for null, so tid must also be present and numeric, or
                    // int.Parse throws.
                    int tid = int.Parse(studyBLL.command.util.getRequestValue("tid"));
                    string uName = Request.QueryString["uname"].ToString();
                    bgMsg.Text = HttpUtility.HtmlEncode(uName);
                    getType(this.UId,tid);
                }
            }
        }

        protected void bgSubmit_Click(object sender, EventArgs e)
        {
            int fId = int.Parse(studyBLL.command.util.getRequestValue("fId"));
            int tId = int.Parse(bgType.SelectedValue.ToString());
            int rows = z_friend.updateByFid(fId,tId,UId);
            if (rows > 0)
            {
                ClientScript.RegisterStartupScript(this.GetType(), "", "<script>showPass();</script>");
            }
        }

        #region 绑定分组
        private void getType(int uId,int tId)  //我的uId
        {
            bgType.DataSource = z_friend.getFriendType(uId);
            bgType.DataTextField = "ftName";
            bgType.DataValueField = "ftId";
            bgType.DataBind();
            // Setting SelectedValue to a value that is not among the bound ftId items makes the
            // list control throw.
            bgType.SelectedValue = tId.ToString();
        }
        #endregion
    }
}
