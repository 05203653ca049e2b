/*
 * Settings are read from appSettings once, when the class is first used, and are shared by every
 * page. At sign-in, writeCookie stores chosen columns of the user's row, each encrypted under
 * SystemKeys. readCookie, which sysWeb also calls, decrypts one value when it is asked for. The
 * user properties decrypt the cookie again on each access and cache nothing. OnPreInit makes a
 * non-empty uName the entry condition for every derived page.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;

namespace studyBLL.command
{
    /// <summary>
    /// 用户页面的基类: the signed-in user comes from the cookie szUserInfo, whose values are encrypted with
    /// <see cref="SystemKeys"/>; without it, or with its uName emptied as Install/Logout does, the visitor is sent to the login page.
    /// </summary>
    public class pageWeb : System.Web.UI.Page
    {
        public static readonly string systeTitle = ConfigurationManager.AppSettings["systeTitle"];
        public static readonly string systemCss = ConfigurationManager.AppSettings["systemCss"];
        public static readonly string userPath = ConfigurationManager.AppSettings["userPath"];
        /// <summary>
        /// This key covers both cookie values and stored passwords. Changing it makes existing
        /// cookies read as empty values and stops stored passwords from matching.
        /// </summary>
        public static readonly string SystemKeys = ConfigurationManager.AppSettings["SystemKeys"];
        public static readonly string shareUrl = ConfigurationManager.AppSettings["shareUrl"];
        public static readonly string shareType = ConfigurationManager.AppSettings["shareType"];
        public static readonly string coursewareRar = ConfigurationManager.AppSettings["coursewareRar"];
        public static readonly string coursewarePathType = ConfigurationManager.AppSettings["coursewarePathType"];
        /// <summary>
        /// A missing or non-numeric setting gives 0.
        /// </summary>
        public static readonly int companyLimit = util.toInt(ConfigurationManager.AppSettings["companyLimit"]);
        public static readonly string videoPlayPath = ConfigurationManager.AppSettings["videoPlayPath"];
        public static readonly string videoClass = ConfigurationManager.AppSettings["videoClass"];

        public const string CookieName = "szUserInfo";

        protected override void OnPreInit(EventArgs e)
        {
            if (string.IsNullOrEmpty(UserName))
            {
                // Redirect with one argument ends the response, so neither the page nor
                // base.OnPreInit runs.
                Response.Redirect("/Initial/Login.aspx");
            }
            base.OnPreInit(e);
        }

        /// <summary>当前用户的信息: the decrypted value <paramref name="key"/> of szUserInfo, or <paramref name="value"/>.</summary>
        public static string getUserInfo(string key, string value)
        {
            return readCookie(CookieName, key, value);
        }

        internal static string readCookie(string cookieName, string key, string value)
        {
            HttpCookie cookie = HttpContext.Current.Request.Cookies[cookieName];
            // A missing cookie or an empty value yields the default. A value that fails to decrypt
            // yields "" instead, so UId then reads 0 through toInt.
            if (cookie == null || string.IsNullOrEmpty(cookie.Values[key])) return value;
            return util.MD5Decrypt(cookie.Values[key], SystemKeys);
        }

        /// <summary>writes the cookie <paramref name="cookieName"/> with the row's columns <paramref name="keys"/>, each encrypted.</summary>
        internal static void writeCookie(string cookieName, DataRow row, params string[] keys)
        {
            HttpCookie cookie = new HttpCookie(cookieName);
            foreach (string key in keys)
            {
                // Each value is encrypted on its own under SystemKeys. No Expires is set, so the
                // browser drops the cookie when it closes.
                cookie.Values[key] = util.MD5Encrypt(row[key].ToString(), SystemKeys);
            }
            // Path "/" sends the cookie to every folder of the site.
            cookie.Path = "/";
            HttpContext.Current.Response.Cookies.Add(cookie);
        }

        public int UId { get { return util.toInt(getUserInfo("uId", "0")); } }
        public string UserName { get { return getUserInfo("uName", ""); } }
        public string UserRealName { get { return getUserInfo("uRealName", ""); } }
        public int UserRoleId { get { return util.toInt(getUserInfo("uRoleId", "0")); } }
        public int UserCompanyId { get { return util.toInt(getUserInfo("uCompanyId", "0")); } }
        public string Usex { get { return getUserInfo("uSex", ""); } }
        public string Uage { get { return getUserInfo("uAge", ""); } }
        public string UImgMax { get { return getUserInfo("uImgMax", ""); } }
    }
}
