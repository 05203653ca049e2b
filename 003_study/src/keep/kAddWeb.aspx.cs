/*
 * Adds or edits a saved web link (title, URL and type) that belongs to the current user. The
 * presence of "kId" in the query string decides the mode in both places: on load, the stored link
 * fills the form; on submit, it picks updateKeep over addKeep. A successful save runs the client
 * function showPass.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using studyBLL;
using studyBLL.command;

namespace study.keep
{
	/// <summary>
	/// Summary description for kAddWeb.
	/// </summary>
	public class kAddWeb : pageWeb
	{
        protected HtmlForm form1;
        protected TextBox bgTitle;
        protected DropDownList DropDownList1;
        protected TextBox bgWeb;
        protected Button bgSubmit;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (IsPostBack) return;

            if (Request.QueryString["kId"] != null)
            {
                // int.Parse throws if "kId" is present but not numeric.
                int kId = int.Parse(util.getRequestValue("kId"));

                getKeep(kId);

                bgSubmit.Text = "修改";
            }
        }

        //获取web信息
        private void getKeep(int kId) 
        {
            // The lookup uses the current user's id as well as kId; if no row is found, the form
            // stays blank while the button still says edit.
            DataTable dt = z_keep.getKeepById(kId, UId).Tables[0];

            foreach (DataRow row in dt.Rows)
            {
                bgTitle.Text = row["kTitle"].ToString();
                bgWeb.Text = row["kUrl"].ToString();

                // DropDownList throws ArgumentOutOfRangeException when the stored kType matches
                // none of its items.
                DropDownList1.SelectedValue = row["kType"].ToString();
            }

        }

        protected void bgSubmit_Click(object sender, EventArgs e)
        {
            string title = bgTitle.Text.ToString();
            string url = bgWeb.Text.ToString();
            // int.Parse expects every list item value to be numeric.
            int kType = int.Parse(DropDownList1.SelectedValue.ToString());
            // The timestamp is used only on insert and is formatted as the server's current time
            // in the server's culture.
            string kDateTime = DateTime.Now.ToString();

            if (!string.IsNullOrEmpty(title) && !string.IsNullOrEmpty(url))
            {
                int isok = 0;

                // The mode comes from the query string, not from the button label, so a postback
                // keeps it as long as the URL still carries kId.
                if (Request.QueryString["kId"] != null)
                {
                    int kId = int.Parse(util.getRequestValue("kId"));

                    isok = z_keep.updateKeep(kId, title, url, kType, UId);
                }
                else 
                {
                    isok = z_keep.addKeep(title, url, kType, UId, UserRealName, kDateTime);
                }

                if (isok > 0) 
                {
                    // The client script is registered only when the BLL call reports a positive
                    // result; a failed or skipped save shows nothing.
                    ClientScript.RegisterStartupScript(this.GetType(), "", "<script>showPass();</script>");
                }

            }

        }

	}
}
