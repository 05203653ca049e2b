/*
 * Login page that, on first view, fills the name field from util.getClientEmail and sends the
 * browser to the registration page unless the authorize check returns 1. When the query contains
 * login, it checks the credentials n and p and the flag b. It then ends the response with the bare
 * text "ok" or "no" instead of page markup.
 */
namespace study.Initial {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Data.SqlClient;
    using studyBLL.command;

    public partial class iLogin : System.Web.UI.Page {
        protected void Page_Load(object sender, EventArgs e) {

            this.Page.Title = studyBLL.command.pageWeb.systeTitle;

            if (!IsPostBack) {
                name.Value = util.getClientEmail();
                checkRegister();
            }

            // Runs on postbacks as well, and on first view it runs after checkRegister.
            if (Request.QueryString["login"] != null) {
                string name = util.getRequestValue("n").Trim();
                string pwd = util.getRequestValue("p").Trim();
                //是否自动登录
                string check = util.getRequestValue("b").Trim();

                login(name, pwd, check);
            }
        }

        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="name"></param>
        /// <param name="pwd"></param>
        private void login(string name, string pwd, string check) {
            // An empty name or password, or a result other than 0 or 1, writes nothing here, so
            // the normal page renders.
            if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(pwd)) {
                int result = studyBLL.z_Login.isLogin(name, pwd);//判断用户名和 密码

                if (result == 0) {//登录异常失败
                    Response.Write("no");
                    Response.Flush();
                    Response.Clear();
                    // Flush sends the word before Clear and End run, so the client receives only
                    // that text and no page markup.
                    Response.End();
                }
                if (result == 1) {//登录成功
                    // getUserInfo is called with the same credentials before replying, and its
                    // return value is not used; b equal to "2" stores the name that
                    // util.getClientEmail reads back on the next visit.
                    studyBLL.z_Login.getUserInfo(name, pwd);
                    if (check.Equals("2")) {
                        util.setClientEmail(name);
                    }
                    Response.Write("ok");
                    Response.Flush();
                    Response.Clear();
                    Response.End();
                }
            }
        }

        /// <summary>
        /// 验证注册
        /// </summary>
        private void checkRegister() {
            string s_info = make.getInfo();
            // Any result other than 1 redirects to registration.
            int result = studyBLL.z_authorize.getAuthorize(s_info, util.getDateByServer());
            if (result != 1) {
                Response.Redirect("/Public/Register.aspx");
            }
        }

    }
}
