/*
 * Logs the user out by blanking the uName and uRealName values of the szUserInfo cookie and
 * sending it back with an expiry one second ahead. It then registers a script that moves the top
 * window to Default.aspx; without the cookie, only that script is registered.
 */
namespace study.Install {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    public partial class Logout : System.Web.UI.Page {
        protected void Page_Load(object sender, EventArgs e) {
            HttpCookie mycookie = Request.Cookies["szUserInfo"];

            if (mycookie != null) {
                if (mycookie.HasKeys) {
                    mycookie.Values["uName"] = "";
                    mycookie.Values["uRealName"] = "";
                }
                mycookie.Expires = DateTime.Now.AddSeconds(1.0);
                // The cookie must be re-added to the response for the blanked values and the new
                // expiry to reach the browser.
                Response.Cookies.Add(mycookie);
                // top.location replaces the whole window, including any frameset around this page.
                ClientScript.RegisterStartupScript(this.GetType(), "", "<script>top.location.href='../Default.aspx';</script>");
            } else {//其他地方的COOKIE
                ClientScript.RegisterStartupScript(this.GetType(), "", "<script>top.location.href='../Default.aspx';</script>");
            }
        }
    }
}
