using System;
using System.Web;

namespace studyBLL.command
{
    /// <summary>
    /// 运营商页面的基类: the signed-in operator comes from the cookie szSysInfo, encrypted as for users;
    /// without it the visitor is sent to the operator's login page.
    /// </summary>
    public class sysWeb : System.Web.UI.Page
    {
        public static readonly string systeTitle = pageWeb.systeTitle;
        public static readonly string SystemKeys = pageWeb.SystemKeys;

        public const string CookieName = "szSysInfo";

        protected override void OnPreInit(EventArgs e)
        {
            if (string.IsNullOrEmpty(SName))
            {
                Response.Redirect("/SysAdmin/Login.aspx");
            }
            base.OnPreInit(e);
        }

        /// <summary>当前运营商的信息</summary>
        public static string getUserInfo(string key, string value)
        {
            return pageWeb.readCookie(CookieName, key, value);
        }

        public string SName { get { return getUserInfo("sName", ""); } }
        public string SRealName { get { return getUserInfo("sRealName", ""); } }
    }
}
