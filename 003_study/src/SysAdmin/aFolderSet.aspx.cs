/*
 * Lets an operator view and change the coursewareRar and coursewareHtml appSettings in the
 * application's web.config. On the same submit it can also register a system administrator from
 * values carried in the query string. Page_Load redirects to the login page when no sName is
 * stored for the user and administrators already exist, reads the registration fields on every
 * request, and fills the inputs on first load. The submit handler must call ConfigOperator before
 * SetAppSetting and Save, because config is null until it is opened and Save sets it back to null.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;

using studyBLL.command;

namespace study.SysAdmin
{
	/// <summary>
	/// Summary description for aFolderSet.
	/// </summary>
	public class aFolderSet : System.Web.UI.Page
	{
        protected HtmlForm form1;
        protected HtmlInputText fileRarPath;
        protected HtmlInputText fileDocPath;
        protected HtmlInputText serverPath;
        protected HtmlInputSubmit enter;

        /// <summary>
        /// Holds an opened configuration only between ConfigOperator and Save.
        /// </summary>
        private System.Configuration.Configuration config;
        private string sname;
        private string pwd;
        private string realName;
        private string stype;
        private string phone;
        private string email;
        private string address;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            //运营商才能设定（新站点注册第一个运营商时除外）
            if (sysWeb.getUserInfo("sName", "") == "" && studyBLL.z_sysadmin.Count() > 0) Response.Redirect("/SysAdmin/Login.aspx");
            // These are read on every request, including the submit postback, so enter_ServerClick
            // sees the values from the page's own URL.
            sname = Request.QueryString["adminName"];
            pwd = Request.QueryString["pwd"];
            realName = Request.QueryString["realName"];
            stype = Request.QueryString["stype"];
            phone = Request.QueryString["phone"];
            email = Request.QueryString["email"];
            address = Request.QueryString["address"];

            if (!IsPostBack)
            {
                // The inputs show the current values of the two keys that the submit handler
                // writes back.
                fileRarPath.Value =
                         System.Configuration.ConfigurationManager.AppSettings["coursewareRar"].ToString();

                serverPath.Value =
                         System.Configuration.ConfigurationManager.AppSettings["coursewareHtml"].ToString();

            }
        }
        protected void enter_ServerClick(object sender, System.EventArgs e)
        {
            // Both values are written exactly as entered, with no trimming or checking.
            string rarpath = fileRarPath.Value.ToString(); //磁盘路径

            string ftpath = serverPath.Value.ToString();//服务器路径

            //写入配置文件
            ConfigOperator(System.Web.HttpContext.Current.Request.ApplicationPath);

            SetAppSetting("coursewareRar", rarpath);

            SetAppSetting("coursewareHtml", ftpath);

            // Saving writes web.config, and a change to that file normally makes ASP.NET restart
            // the application.
            Save();

            // Registration runs only when the name, password and real name are all present.
            if (!String.IsNullOrEmpty(sname) && !String.IsNullOrEmpty(pwd) && !String.IsNullOrEmpty(realName))
            {
                // stype must also contain digits; it is then parsed as the administrator type.
                if (System.Text.RegularExpressions.Regex.IsMatch(stype, @"\d+"))
                {
                    if (studyBLL.z_sysadmin.Inster(sname, pwd, realName, int.Parse(stype), phone, email, address))
                    {
                        ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('成功注册!')</script>");

                        // After a successful insert, the page reloads at its bare address, without
                        // the registration query parameters.
                        Response.Redirect("aFolderSet.aspx");
                    }
                }
            }

        }

        private void ConfigOperator(string path)
        {
            // Opens the configuration at the application's virtual path, so the write goes to that
            // application's web.config.
            config = System.Web.Configuration.WebConfigurationManager.OpenWebConfiguration(path);

        }

        private void SetAppSetting(string key, string value)
        {
            System.Configuration.AppSettingsSection AppSetSection = (System.Configuration.AppSettingsSection)config.GetSection("appSettings");

            // If the key is missing it is added, otherwise its value is overwritten, so repeated
            // submits never create duplicate keys.
            if (AppSetSection.Settings[key] == null)
            {
                AppSetSection.Settings.Add(key, value);
            }
            else
            {
                AppSetSection.Settings[key].Value = value;
            }
        }

        private void Save()
        {
            config.Save();
            // Once config is cleared, any further SetAppSetting call needs a fresh ConfigOperator
            // call first, or it meets a null reference.
            config = null;
        }

        private void Disponse()
        {
            if (config != null)
            { }
        }

    }
}
