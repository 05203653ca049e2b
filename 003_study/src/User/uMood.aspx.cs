/*
 * Saves the mood text from bgMode for the current user. On a positive result it registers the
 * showPass script and removes the cached "uId_Info" entry for this user so that later reads reload
 * the data. Empty input does nothing.
 */
namespace study.User {
    using studyBLL.command;
    using System;
    using System.Web.UI.WebControls;

    public partial class uMood : pageWeb {
        protected void Page_Load(object sender, EventArgs e) {
        }

        protected void bgSubmit_Click(object sender, EventArgs e) {
            string mode;
            mode = this.bgMode.Value.ToString();
            if (!string.IsNullOrEmpty(mode)) {
                int int_result = studyBLL.z_userinfo.setUserMood(UId, mode);
                // A zero or negative result returns before the script and the cache removal, so
                // the cached data stays.
                if (int_result <= 0) return;
                ClientScript.RegisterStartupScript(GetType(), "",
                   "<script>showPass();</script>");
                
                //删除缓存
                studyBLL.z_cache.RemoveObject("uId_Info" + UId.ToString());
            }
        }
    }
}
