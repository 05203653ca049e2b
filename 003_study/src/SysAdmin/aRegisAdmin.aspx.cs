/*
 * Registers a system administrator in two steps. A script call with type=regisAdmin writes the
 * count that IsRegisterAdmin returns for a proposed name. The form submit reads the fields,
 * encrypts the password with MD5Encrypt and sysWeb.SystemKeys, and transfers to aFolderSet.aspx
 * with every value in its query string.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using studyBLL.command;
using studyBLL;

namespace study.SysAdmin
{
  public partial class aRegisAdmin: System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Request.QueryString["type"]))//ajax访问
            {
                if(Request.QueryString["type"] == "regisAdmin")
                {
                    int count = z_sysadmin.IsRegisterAdmin(Request.QueryString["adminName"].ToString());
                    // The raw count is the whole reply; the client script decides from it whether
                    // the name is taken.
                    Response.Write(count);
                    Response.Flush();
                    Response.End();
                }
            }

        }

        protected void enter_ServerClick(object sender, EventArgs e)
        {
            string name = adminName.Value.ToString();
            string password = pwd.Value.ToString();
            string rname = realName.Value.ToString();
            // int.Parse throws if the stype field does not hold a number.
            int type = int.Parse(stype.Value.ToString());
            string tel = phone.Value.ToString();
            string mail = email.Value.ToString();
            string Address = address.Value.ToString();
            password = util.MD5Encrypt(password, sysWeb.SystemKeys);
            // Free-text values are URL-encoded so characters such as & or spaces cannot split the
            // query string. With preserveForm set to true, the form collection stays available to
            // the target page, and Server.Transfer ends this page.
            Server.Transfer("aFolderSet.aspx?adminName=" + HttpUtility.UrlEncode(name) + "&pwd=" + HttpUtility.UrlEncode(password) + "&realName=" + HttpUtility.UrlEncode(rname) + "&stype=" + type + "&phone=" + HttpUtility.UrlEncode(tel) + "&email=" + HttpUtility.UrlEncode(mail) + "&address=" + HttpUtility.UrlEncode(Address), true);

        }

        
    }
}
